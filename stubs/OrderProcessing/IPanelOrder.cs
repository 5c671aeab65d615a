// Interface of the order-processing module's order and purchase panels
// (Belmeza.OrderProcessing.Administration), not part of this product's sources.
using System.Windows.Forms;
using static Belmeza.Utility.Basics.cSwitchPanel;

namespace Belmeza.OrderProcessing.Administration
{
    public partial interface IPanelOrder
    {
        #region members

        bool isStateVisible { get; }

        DockStyle Dock { get; set; }

        string Name { get; set; }

        bool Visible { get; set; }

        void init();

        void fill(int projectId, cShowOrderDetails detail = null);

        #endregion
    }
}
