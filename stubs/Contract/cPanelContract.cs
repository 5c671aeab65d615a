// Stand-in for the contract module's main panel (Belmeza.Contract.cPanelContract), not part of
// this product's sources: shows the module's name and the contract it was last asked to show. No
// business logic.
using Belmeza.Database;
using Belmeza.StandIn;
using static Belmeza.Utility.Basics.cSwitchPanel;

namespace Belmeza.Contract
{
    public partial class cPanelContract : cStandInPanel
    {
        #region methods

        public cPanelContract()
            : base("Contract", "mmiContractMain")
        {
        }

        public void init(cWhDb whDb)
        {
            setInitialized();
        }

        public void navigate(int contractId, cShowContractDetails detail, cShowActivityDetails detailActivity)
        {
            showRecord("contractId " + contractId + (detailActivity == null ? "" : ", activity " + detailActivity.id));
        }

        #endregion
    }
}
