// Interface of the order-processing module's travel cost panel
// (Belmeza.OrderProcessing.Administration), not part of this product's sources.
using System.Windows.Forms;

namespace Belmeza.OrderProcessing.Administration
{
    public partial interface IPanelTravelCost
    {
        #region members

        bool isStateVisible { get; }

        DockStyle Dock { get; set; }

        string Name { get; set; }

        bool Visible { get; set; }

        void init();

        void fill();

        #endregion
    }
}
