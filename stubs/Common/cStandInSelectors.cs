// Stand-in for the id pickers that the product, contract, service and PM modules of the larger
// product (not part of this product's sources) register in cSwitchPanel when they are started:
// each shows a window naming the picker and returns the id it is given.
using System.Windows.Forms;
using Belmeza.Utility.Basics;

namespace Belmeza.StandIn
{
    public static class cStandInSelectors
    {
        #region methods

        /// <summary>Registers the pickers of the modules in cSwitchPanel.</summary>
        public static void register()
        {
            cSwitchPanel.SelectProductId = (owner, id) => select(owner, "Product", id);
            cSwitchPanel.SelectContractId = (owner, id) => select(owner, "Contract", id);
            cSwitchPanel.SelectServiceId = (owner, id) => select(owner, "Service", id);
            cSwitchPanel.SelectPMId = (owner, id) => select(owner, "PM", id);
        }

        private static int select(IWin32Window owner, string module, int id)
        {
            cStandIn.showToolForm(owner, module + " selection (id " + id + ")");
            return id;
        }

        #endregion
    }
}
