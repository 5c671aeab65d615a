// Stand-in for the separate admin tool cPanelLinkSyncWizard (Belmeza.Utility.Import), not part of this product's sources: the menu item
// only starts it; the stand-in shows a window naming the tool. No business logic.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Utility.Import
{
    public static class cPanelLinkSyncWizard
    {
        /// <summary>Whether the link sync wizard can run: its module is not part of this product.</summary>
        public static bool allowed => false;

        public static void start(IWin32Window owner)
        {
            cStandIn.showToolForm(owner, "Link sync wizard");
        }
    }
}
