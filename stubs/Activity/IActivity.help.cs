// Interface of the Activity module's connector (Belmeza.Activity), not part of this product's
// sources: the calendar sync with the desktop mail client (settings menu).
using System.Windows.Forms;

namespace Belmeza.Activity
{
    public partial interface IActivity
    {
        void startFActivityEventOutlookSync(IWin32Window owner);
    }
}
