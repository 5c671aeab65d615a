// Stand-in for the separate admin tool fTapiControl (Belmeza.Utility.Tapi3), not part of this product's sources: the menu item
// only starts it; the stand-in shows a window naming the tool. No business logic.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Utility.Tapi3
{
    public static class fTapiControl
    {
        public static void start(IWin32Window owner)
        {
            cStandIn.showToolForm(owner, "Phone properties");
        }
    }
}
