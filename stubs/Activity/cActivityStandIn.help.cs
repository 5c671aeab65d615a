// Stand-in for the Activity module (Belmeza.Activity), not part of this product's sources: the
// calendar sync dialog shows a window naming it.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Activity
{
    public partial class cActivityStandIn
    {
        public void startFActivityEventOutlookSync(IWin32Window owner)
        {
            cStandIn.showToolForm(owner, "Mail client calendar sync");
        }
    }
}
