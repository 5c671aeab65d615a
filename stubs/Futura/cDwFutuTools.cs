// Stand-in for the price update tool of the outside price source (Belmeza.Futura.Tools), not part
// of this product's sources: shows a window naming the tool. No business logic.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Futura.Tools
{
    public static partial class cDwFutuTools
    {
        #region methods

        public static void FuturaPriceUpdate(IWin32Window owner)
        {
            cStandIn.showToolForm(owner, "Price update");
        }

        #endregion
    }
}
