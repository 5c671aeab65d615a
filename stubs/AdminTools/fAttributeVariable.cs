// Stand-in for the separate admin tool fAttributeVariable (Belmeza.Utility.Attributes), not part of this product's sources: the menu item
// only starts it; the stand-in shows a window naming the tool. No business logic.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Utility.Attributes
{
    public static partial class fAttributeVariable
    {
        #region methods

        public static void start(IWin32Window owner)
        {
            cStandIn.showToolForm(owner, "Attribute variables");
        }

        #endregion
    }
}
