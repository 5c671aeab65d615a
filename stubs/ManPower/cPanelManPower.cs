// Stand-in for the man power module's main panel (Belmeza.ManPower.cPanelManPower), not part of
// this product's sources: shows the module's name and the item it was last asked to show. No
// business logic.
using Belmeza.StandIn;
using Belmeza.Utility.Basics;
using static Belmeza.Utility.Basics.cSwitchPanel;

namespace Belmeza.ManPower
{
    public partial class cPanelManPower : cStandInPanel, IPanelManPower
    {
        #region methods

        public cPanelManPower()
            : base("Man power", "mmiManPowerMain")
        {
        }

        public void init()
        {
            setInitialized();
        }

        public void navigate(int projectId, sIdOt mpItem, cShowManPowerDetails detail)
        {
            showRecord("projectId " + projectId + ", " + mpItem.ot + " " + mpItem.id);
        }

        #endregion
    }
}
