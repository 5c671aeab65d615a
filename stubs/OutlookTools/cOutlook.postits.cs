// Stand-in for the desktop mail client behind Belmeza.OutlookTools.cOutlook, not part of this
// product's sources: instead of opening a new mail it shows a window naming the recipients.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.OutlookTools
{
    public static partial class cOutlook
    {
        /// <summary>Opens a new mail to the address or the recipient list.</summary>
        public static void createMail(IWin32Window owner, string to, object recipients)
        {
            cStandIn.showToolForm(owner, "Mail client: new mail to " + (to ?? recipients?.ToString()));
        }
    }
}
