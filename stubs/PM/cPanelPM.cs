// Stand-in for the process manual module's main panel (Belmeza.PM), not part of this product's
// sources: shows the module's name and the item it was last asked to show. No business logic.
using Belmeza.StandIn;
using Belmeza.Utility.Basics;
using static Belmeza.Utility.Basics.cSwitchPanel;

namespace Belmeza.PM
{
    public partial class cPanelPM : cStandInPanelExternal, IPanelPM
    {
        #region methods

        public cPanelPM()
            : base("Process manual", "mmiPMMain")
        {
        }

        public void init()
        {
            setInitialized();
        }

        public void navigate(sIdOt pmItem, cShowPMDetails detail)
        {
            showRecord(pmItem.ot + " " + pmItem.id);
        }

        #endregion
    }
}
