// Stand-in for the order-processing module (Belmeza.OrderProcessing.Administration), not part of
// this product's sources: creates the stand-in panels.
using System.Windows.Forms;

namespace Belmeza.OrderProcessing.Administration
{
    public partial class cOrderStandIn : IOrder
    {
        #region methods

        public IPanelOrder createPanelOrderWrapper(Control owner, orderProcessT processType)
        {
            return new cPanelOrder(processType);
        }

        public IPanelPurchaseInvoice createPanelPurchaseInvoiceWrapper(Control owner)
        {
            return new cPanelPurchaseInvoice();
        }

        public IPanelTravelCost createPanelTravelCostWrapper(Control owner)
        {
            return new cPanelTravelCost();
        }

        #endregion
    }
}
