// Stand-in for the project module's main panel (Belmeza.Project.cPanelProject), not part of this
// product's sources: shows the module's name and the project it was last asked to show. No
// business logic.
using System;
using System.Windows.Forms;
using Belmeza.Database;
using Belmeza.StandIn;
using Belmeza.Utility.Appointments;
using static Belmeza.Utility.Basics.cSwitchPanel;

namespace Belmeza.Project
{
    /// <summary>
    /// Stand-in project panel.
    /// </summary>
    public partial class cPanelProject : cStandInPanel
    {
        #region fields

        private int _projectId = -1;
        private cPanelProjectDetail panelDetail;

        #endregion

        #region constructor

        public cPanelProject()
            : base("Project", "mmiProjectMain")
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            panelDetail = new cPanelProjectDetail();
            SuspendLayout();
            panelDetail.Dock = DockStyle.Bottom;
            panelDetail.Name = "panelDetail";
            panelDetail.Visible = false;
            Controls.Add(panelDetail);
            Name = "cPanelProject";
            ResumeLayout(false);
        }

        #endregion

        #region properties

        /// <summary>the active project may be changed from this panel</summary>
        public bool activeEnabled { get; set; }

        /// <summary>the project shown</summary>
        public int projectId
        {
            get { return _projectId; }
            set
            {
                _projectId = value;
                showRecord("projectId " + value);
            }
        }

        /// <summary>the detail part of the panel</summary>
        public cPanelProjectDetail panelProjectDetail => panelDetail;

        #endregion

        #region methods

        public int getProjectId()
        {
            return _projectId;
        }

        public void init(cWhDb whDb, bool construct, bool navigatePending, cAppointment.dlgAppointmentChanged appointmentChanged)
        {
            setInitialized();
        }

        /// <summary>
        /// Puts the project menu into the main menu of the form.
        /// </summary>
        public void initProjectMenu(Func<string, int> mainMenuIndex, EventHandler popup)
        {
            initMenu(mainMenuIndex, popup);
        }

        /// <summary>
        /// Puts the project cost menu into the main menu of the form.
        /// </summary>
        public void initCostMenu(Func<string, int> mainMenuIndex, EventHandler popup)
        {
            cStandIn.addMainMenu(this, "mmiCostMain", "Cost", mainMenuIndex, popup);
        }

        public void navigate(int projectId, cShowProjectDetails details)
        {
            this.projectId = projectId;
        }

        /// <summary>
        /// The stand-in shows that the shown project was handed on as favourite.
        /// </summary>
        public void saveFavorite()
        {
            showRecord("projectId " + _projectId + " (favourite)");
        }

        #endregion
    }
}
