// Interface of the order-processing module's connector (Belmeza.OrderProcessing.Administration),
// not part of this product's sources.
using System.Windows.Forms;

namespace Belmeza.OrderProcessing.Administration
{
    public partial interface IOrder
    {
        #region members

        IPanelOrder createPanelOrderWrapper(Control owner, orderProcessT processType);

        IPanelPurchaseInvoice createPanelPurchaseInvoiceWrapper(Control owner);

        IPanelTravelCost createPanelTravelCostWrapper(Control owner);

        #endregion
    }
}
