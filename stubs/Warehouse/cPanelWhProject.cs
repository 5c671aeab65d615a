// Stand-in for the warehouse module's warehouse project panel (Belmeza.Warehouse), not part of
// this product's sources: shows the module's name and the project it was last asked to show. No
// business logic.
using Belmeza.Project;
using Belmeza.StandIn;
using static Belmeza.Utility.Basics.cSwitchPanel;

namespace Belmeza.Warehouse
{
    public partial class cPanelWhProject : cStandInPanelExternal, IPanelWhProject
    {
        #region methods

        public cPanelWhProject()
            : base("Warehouse", "mmiWarehouseMain")
        {
        }

        public void init(cPanelProject panelProject)
        {
            setInitialized();
            showRecord("projectId " + panelProject.projectId);
        }

        public void navigate(int projectId, cShowWhProjectDetails detail)
        {
            showRecord("projectId " + projectId);
        }

        #endregion
    }
}
