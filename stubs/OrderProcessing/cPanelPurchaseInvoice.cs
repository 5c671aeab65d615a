// Stand-in for the order-processing module's purchase invoice panel
// (Belmeza.OrderProcessing.Administration), not part of this product's sources: shows the module's
// name and what it was last asked to show. No business logic.
using Belmeza.StandIn;
using static Belmeza.Utility.Basics.cSwitchPanel;

namespace Belmeza.OrderProcessing.Administration
{
    public partial class cPanelPurchaseInvoice : cStandInPanel, IPanelPurchaseInvoice
    {
        #region methods

        public cPanelPurchaseInvoice()
            : base("Purchase invoice", "mmiPurchaseInvoicePanelMain")
        {
        }

        public void init()
        {
            setInitialized();
        }

        public void fill(cShowOrderDetails detail = null)
        {
            showRecord(detail == null ? "all" : detail.otProcessType.ToString());
        }

        #endregion
    }
}
