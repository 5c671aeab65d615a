// Stand-in for the desktop mail client behind Belmeza.OutlookTools.cOutlook, not part of this
// product's sources: instead of opening a new mail it shows a window naming the client and the
// recipients.
using System.Windows.Forms;
using Belmeza.Outlook;
using Belmeza.StandIn;

namespace Belmeza.OutlookTools
{
    public static partial class cOutlook
    {
        #region methods

        /// <summary>Opens a new mail to the address and the contacts of a record.</summary>
        public static void createMail(IWin32Window owner, string to, cRecipientList recipients)
        {
            cStandIn.showToolForm(owner, "Mail client: new mail to " + to + (recipients == null ? "" : " and the contacts of " + recipients.contactObject.ot + " " + recipients.contactObject.id));
        }

        #endregion
    }
}
