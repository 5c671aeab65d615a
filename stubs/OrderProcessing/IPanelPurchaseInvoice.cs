// Interface of the order-processing module's purchase invoice panel
// (Belmeza.OrderProcessing.Administration), not part of this product's sources.
using System.Windows.Forms;
using static Belmeza.Utility.Basics.cSwitchPanel;

namespace Belmeza.OrderProcessing.Administration
{
    public partial interface IPanelPurchaseInvoice
    {
        #region members

        bool isStateVisible { get; }

        DockStyle Dock { get; set; }

        string Name { get; set; }

        bool Visible { get; set; }

        void init();

        void fill(cShowOrderDetails detail = null);

        #endregion
    }
}
