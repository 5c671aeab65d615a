// Stand-in for the separate admin tool fImportPackageStatusAdmin (Belmeza.Utility.Import), not part of this product's sources: the menu item
// only starts it; the stand-in shows a window naming the tool. No business logic.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Utility.Import
{
    public static class fImportPackageStatusAdmin
    {
        public static void start(IWin32Window owner)
        {
            cStandIn.showToolForm(owner, "Import package status");
        }
    }
}
