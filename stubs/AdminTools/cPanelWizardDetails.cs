// Stand-in for the separate admin tool cPanelWizardDetails (Belmeza.SpeedCalc.Wizard), not part of this product's sources: the menu item
// only starts it; the stand-in shows a window naming the tool. No business logic.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.SpeedCalc.Wizard
{
    public static class cPanelWizardDetails
    {
        public static void start(IWin32Window owner)
        {
            cStandIn.showToolForm(owner, "SpeedCalc wizard");
        }
    }
}
