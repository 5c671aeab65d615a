/*
 * Shows a Gantt chart of appointments for one selected project alongside a list of displayed
 * project ids. Two sources change it: the ProjectActivated event, subscribed in the constructor,
 * and ProjectSelected, which replaces both ids. Each refreshes at once when the panel is visible
 * and otherwise only sets _dirty. The first refresh does the full Gantt init and showAppointments;
 * later refreshes call updateView. beforeUnload removes the event subscription.
 */
namespace Belmeza.Main.Portal
{
    using Belmeza.Project;
    using Belmeza.Utility.Appointments.Diagram;
    using Belmeza.Utility.Basics;
    using Belmeza.Utility.ControlLib;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal class cPanelProjectAppointmentPortalView : cPanelCenterBase
    {
        private cDwPanelAppointmentReportingGantt panelAppointmentReportingGantt;
        private Container components;
        /// <summary>
        /// Starts at -1 until the constructor sets it. It is passed to the Gantt as a string, so
        /// project 42 becomes "42".
        /// </summary>
        private int _projectId = -1;
        /// <summary>
        /// Built from the displayed project ids by cIdList.list when a project is selected, and
        /// passed on to the Gantt as given.
        /// </summary>
        private string _projectIdList;
        /// <summary>
        /// The Gantt's init is put off until the first refresh. The flag makes that init run once;
        /// every later refresh updates the view instead.
        /// </summary>
        private bool _lateInitialized;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(cPanelProjectAppointmentPortalView));
            this.panelAppointmentReportingGantt = new cDwPanelAppointmentReportingGantt();
            base.SuspendLayout();
            this.panelAppointmentReportingGantt.AllowDrop = true;
            resources.ApplyResources(this.panelAppointmentReportingGantt, "panelAppointmentReportingGantt");
            this.panelAppointmentReportingGantt.BackColor = SystemColors.Control;
            this.panelAppointmentReportingGantt.isPrintSettingGantt = false;
            this.panelAppointmentReportingGantt.Name = "panelAppointmentReportingGantt";
            this.panelAppointmentReportingGantt.readOnly = false;
            this.panelAppointmentReportingGantt.seedGantt = null;
            this.panelAppointmentReportingGantt.TabStop = false;
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.panelAppointmentReportingGantt);
            base.Name = "cPanelProjectAppointmentPortalView";
            base.ResumeLayout(false);
        }

        public cPanelProjectAppointmentPortalView(int selectedProjectId, string projectIdList)
        {
            this.InitializeComponent();
            this._projectId = selectedProjectId;
            this._projectIdList = projectIdList;
            // From here until beforeUnload removes it, cActiveProject.ap holds a reference to this
            // panel through the handler.
            cActiveProject.ap.ProjectActivated += new projectEventHandler(this.activeProject_ProjectActivated);
            _dirty = true;
        }

        /// <summary>
        /// The event data is not used; refresh reads the project ids already stored in the fields.
        /// </summary>
        private void activeProject_ProjectActivated(object sender, projectEventArgs e)
        {
            if (base.isVisible)
            {
                this.refresh();
            }
            else
            {
                _dirty = true;
            }
        }

        public override void ProjectSelected(object sender, ProjectSelectedArgs e)
        {
            this._projectId = e.projectId;
            this._projectIdList = cIdList.list(e.displayedProjectIds);
            if (base.isVisible)
            {
                this.refresh();
            }
            else
            {
                _dirty = true;
            }
        }

        public override void beforeUnload()
        {
            // Removing with a new delegate works because delegates compare equal when they have
            // the same target and method.
            cActiveProject.ap.ProjectActivated -= new projectEventHandler(this.activeProject_ProjectActivated);
        }

        protected override void refresh()
        {
            if (!this._lateInitialized)
            {
                this._lateInitialized = true;
                // The first call sets the chart type, the ids and the data-set factory
                // cProjectGanttDs.createGanttXlsDs, then loads the appointments. Without it,
                // updateView would run on an uninitialized Gantt.
                this.panelAppointmentReportingGantt.init(ganttT.GANTT_CURRENT_PROJECT, this._projectId.ToString(), this._projectIdList, objectT.PROJECT_H, new dlgCreateGanttXlsDs(cProjectGanttDs.createGanttXlsDs));
                this.panelAppointmentReportingGantt.showAppointments();
            }
            else
            {
                this.panelAppointmentReportingGantt.updateView(this._projectId.ToString(), this._projectIdList);
            }
            _dirty = false;
        }
    }
}
