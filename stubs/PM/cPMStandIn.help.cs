// Stand-in for the PM module (Belmeza.PM), not part of this product's sources: shows a window naming
// the module and the entry it was asked to show.
using Belmeza.StandIn;
using Belmeza.Utility.Basics;

namespace Belmeza.PM
{
    public partial class cPMStandIn
    {
        public void showPMinPortal(sIdOt pmItem)
        {
            cStandIn.showToolForm(null, "PM (" + pmItem.ot + " " + pmItem.id + ")");
        }
    }
}
