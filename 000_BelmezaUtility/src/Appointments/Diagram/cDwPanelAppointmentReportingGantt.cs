using System;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Utility.Appointments.Diagram
{
    /// <summary>
    /// Gantt diagram of the appointments of the selected project among the portal's projects.
    /// </summary>
    public partial class cDwPanelAppointmentReportingGantt : cDwPanel
    {
        #region properties

        /// <summary>The Gantt is set up for printing.</summary>
        public bool isPrintSettingGantt { get; set; }

        /// <summary>The seed Gantt the view copies its layout from.</summary>
        public object seedGantt { get; set; }

        #endregion

        #region methods

        public void init(ganttT ganttType, string selectedProjectId, string projectIdList, objectT objectType, dlgCreateGanttXlsDs createXlsDs)
        {
            throw new NotImplementedException("issue 6");
        }

        public void showAppointments()
        {
            throw new NotImplementedException("issue 6");
        }

        public void updateView(string projectId, string projectIdList)
        {
            throw new NotImplementedException("issue 6");
        }

        #endregion
    }
}
