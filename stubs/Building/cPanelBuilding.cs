// Stand-in for the building module's main panel (Belmeza.Building.cPanelBuilding), not part of
// this product's sources: shows the module's name and the building it was last asked to show. No
// business logic.
using Belmeza.Database;
using Belmeza.StandIn;
using static Belmeza.Utility.Basics.cSwitchPanel;

namespace Belmeza.Building
{
    public partial class cPanelBuilding : cStandInPanel
    {
        #region methods

        public cPanelBuilding()
            : base("Building", "mmiBuildingMain")
        {
        }

        public void init(cWhDb whDb)
        {
            setInitialized();
        }

        public void navigate(int buildId, cShowBuildingDetails detail)
        {
            showRecord("buildId " + buildId);
        }

        #endregion
    }
}
