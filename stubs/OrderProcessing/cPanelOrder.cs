// Stand-in for the order-processing module's order and purchase panel
// (Belmeza.OrderProcessing.Administration), not part of this product's sources: shows the module's
// name and the project it was last asked to show. No business logic.
using Belmeza.StandIn;
using static Belmeza.Utility.Basics.cSwitchPanel;

namespace Belmeza.OrderProcessing.Administration
{
    public partial class cPanelOrder : cStandInPanel, IPanelOrder
    {
        #region methods

        public cPanelOrder(orderProcessT processType)
            : base(processType == orderProcessT.order ? "Order" : "Purchase", processType == orderProcessT.order ? "mmiOrderPanelMain" : "mmiPurchasePanelMain")
        {
        }

        public void init()
        {
            setInitialized();
        }

        public void fill(int projectId, cShowOrderDetails detail = null)
        {
            showRecord("projectId " + projectId + (detail == null ? "" : ", " + detail.otProcessType));
        }

        #endregion
    }
}
