// Stand-in for the separate admin tool fAboutCollect (Belmeza.Utility.ControlLib), not part of this product's sources: the menu item
// only starts it; the stand-in shows a window naming the tool. No business logic.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Utility.ControlLib
{
    public static partial class fAboutCollect
    {
        #region methods

        public static void start(IWin32Window owner)
        {
            cStandIn.showToolForm(owner, "About");
        }

        #endregion
    }
}
