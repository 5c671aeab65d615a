// Stand-in for the id pickers that the product, contract, service and PM modules of the larger
// product (not part of this product's sources) register in cSwitchPanel when they are started:
// each shows a window naming the picker and returns the id it is given. Also the quick view of
// another module: a window saying that quick view is on, closed when it is switched off.
using System.Windows.Forms;
using Belmeza.Utility.Basics;

namespace Belmeza.StandIn
{
    public static class cStandInSelectors
    {
        #region fields

        private static Form _quickView;

        #endregion

        #region methods

        /// <summary>Registers the pickers and the quick view of the modules in cSwitchPanel.</summary>
        public static void register()
        {
            cSwitchPanel.SelectProductId = (owner, id) => select(owner, "Product", id);
            cSwitchPanel.SelectContractId = (owner, id) => select(owner, "Contract", id);
            cSwitchPanel.SelectServiceId = (owner, id) => select(owner, "Service", id);
            cSwitchPanel.SelectPMId = (owner, id) => select(owner, "PM", id);
            cSwitchPanel.displayQuickView = displayQuickView;
        }

        private static void displayQuickView(bool on)
        {
            if (on && _quickView == null)
            {
                _quickView = new Form { Text = "Quick view", StartPosition = FormStartPosition.CenterScreen, Size = new System.Drawing.Size(360, 140) };
                cStandIn.addLabel(_quickView, "Quick view is on");
                _quickView.FormClosed += (s, e) => _quickView = null;
                _quickView.Show();
            }
            else if (!on)
            {
                _quickView?.Close();
            }
        }

        private static int select(IWin32Window owner, string module, int id)
        {
            cStandIn.showToolForm(owner, module + " selection (id " + id + ")");
            return id;
        }

        #endregion
    }
}
