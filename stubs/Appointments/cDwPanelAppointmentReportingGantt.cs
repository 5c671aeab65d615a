// Stand-in for the framework's Gantt diagram of appointments (a chart renderer, not rebuilt here):
// shows its name and the projects it was last asked to show. No drawing, no business logic.
using System.Windows.Forms;
using Belmeza.StandIn;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Utility.Appointments.Diagram
{
    /// <summary>
    /// Gantt diagram of the appointments of the selected project among the portal's projects (stand-in).
    /// </summary>
    public partial class cDwPanelAppointmentReportingGantt : cDwPanel
    {
        #region fields

        private const string moduleName = "Appointment Gantt";
        private readonly Label _lblStandIn;
        private string _projectId, _projectIdList;

        #endregion

        #region constructor

        public cDwPanelAppointmentReportingGantt()
        {
            _lblStandIn = cStandIn.addLabel(this, moduleName);
        }

        #endregion

        #region properties

        /// <summary>The Gantt is set up for printing.</summary>
        public bool isPrintSettingGantt { get; set; }

        /// <summary>The seed Gantt the view copies its layout from.</summary>
        public object seedGantt { get; set; }

        #endregion

        #region methods

        public void init(ganttT ganttType, string selectedProjectId, string projectIdList, objectT objectType, dlgCreateGanttXlsDs createXlsDs)
        {
            updateView(selectedProjectId, projectIdList);
        }

        public void showAppointments()
        {
            cStandIn.showRecord(_lblStandIn, moduleName, "project " + _projectId + " of " + _projectIdList);
        }

        public void updateView(string projectId, string projectIdList)
        {
            _projectId = projectId;
            _projectIdList = projectIdList;
            showAppointments();
        }

        #endregion
    }
}
