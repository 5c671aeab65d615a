// Stand-in for the calculation module's project calculation panel
// (Belmeza.Calculation.cPanelCalcProject), not part of this product's sources: shows the module's
// name and the object it was last asked to show. No business logic.
using System;
using Belmeza.Project;
using Belmeza.StandIn;
using Belmeza.Utility.Basics;
using static Belmeza.Utility.Basics.cSwitchPanel;

namespace Belmeza.Calculation
{
    public partial class cPanelCalcProject : cStandInPanel
    {
        #region methods

        public cPanelCalcProject()
            : base("Calculation", "mmiCalcProjectMain")
        {
            projectId = cActiveProject.ap.activeProjectId;
        }

        /// <summary>raised when the calculation changed attributes of the project</summary>
        public event EventHandler AttributesChanged;

        /// <summary>the project the panel calculates, the active project when it was created</summary>
        public int projectId { get; }

        /// <summary>
        /// Prepares the panel for its project; true when there is one.
        /// </summary>
        public bool init()
        {
            setInitialized();
            showRecord("projectId " + projectId);
            return projectId != -1;
        }

        public void reposition(objectT ot, int objectId, cShowScObjectDetails detail)
        {
            showRecord("projectId " + projectId + ", " + ot + " " + objectId);
        }

        #endregion
    }
}
