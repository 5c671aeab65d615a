// Stand-in for the service module's main panel (Belmeza.Service), not part of this product's
// sources: shows the module's name and the service it was last asked to show. No business logic.
using Belmeza.Database;
using Belmeza.StandIn;
using static Belmeza.Utility.Basics.cSwitchPanel;

namespace Belmeza.Service
{
    public partial class cPanelService : cStandInPanel, IPanelService
    {
        #region methods

        public cPanelService()
            : base("Service", "mmiServiceMain")
        {
        }

        public void init(cWhDb whDb)
        {
            setInitialized();
        }

        public void navigate(int serviceId, cShowServiceDetails detail, cShowActivityDetails detailActivity)
        {
            showRecord("serviceId " + serviceId + (detailActivity == null ? "" : ", activity " + detailActivity.id));
        }

        #endregion
    }
}
