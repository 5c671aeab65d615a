// Stand-in for the separate admin tool fTextComponent (Belmeza.Utility.Info), not part of this product's sources: the menu item
// only starts it; the stand-in shows a window naming the tool. No business logic.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Utility.Info
{
    public static class fTextComponent
    {
        public static void start(IWin32Window owner, bool select)
        {
            cStandIn.showToolForm(owner, "Text components");
        }
    }
}
