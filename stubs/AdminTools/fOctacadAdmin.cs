// Stand-in for the separate admin tool fOctacadAdmin (Belmeza.Project.Octacad), not part of this product's sources: the menu item
// only starts it; the stand-in shows a window naming the tool. No business logic.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Project.Octacad
{
    public static class fOctacadAdmin
    {
        public static void start(IWin32Window owner)
        {
            cStandIn.showToolForm(owner, "Octacad");
        }
    }
}
