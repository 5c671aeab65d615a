// Stand-in for the separate admin tool fLinkList (Belmeza.Utility.Info), not part of this product's sources: the menu item
// only starts it; the stand-in shows a window naming the tool. No business logic.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Utility.Info
{
    public static partial class fLinkList
    {
        #region methods

        public static void start(IWin32Window owner, string scope, int userId, string caption)
        {
            cStandIn.showToolForm(owner, caption + " (" + scope + ", userId " + userId + ")");
        }

        #endregion
    }
}
