// Stand-in for the separate admin tool fSettingsAdmin (Belmeza.Utility.Info), not part of this product's sources: the menu item
// only starts it; the stand-in shows a window naming the tool. No business logic.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Utility.Info
{
    public static class fSettingsAdmin
    {
        public static void start(IWin32Window owner, bool presets)
        {
            cStandIn.showToolForm(owner, presets ? "Settings presets" : "Settings");
        }
    }
}
