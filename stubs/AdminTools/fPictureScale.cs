// Stand-in for the separate admin tool fPictureScale (Belmeza.Utility.Info), not part of this product's sources: the menu item
// only starts it; the stand-in shows a window naming the tool. No business logic.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Utility.Info
{
    public static class fPictureScale
    {
        public static void setDisplayQuality(IWin32Window owner)
        {
            cStandIn.showToolForm(owner, "Image quality");
        }
    }
}
