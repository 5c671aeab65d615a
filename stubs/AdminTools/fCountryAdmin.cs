// Stand-in for the separate admin tool fCountryAdmin (Belmeza.Address), not part of this product's sources: the menu item
// only starts it; the stand-in shows a window naming the tool. No business logic.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Address
{
    public static class fCountryAdmin
    {
        public static void start(IWin32Window owner, int countryId)
        {
            cStandIn.showToolForm(owner, "Countries (countryId " + countryId + ")");
        }
    }
}
