// Stand-in for the desktop mail client behind Belmeza.OutlookTools.cOutlook, not part of this
// product's sources: instead of opening a new mail it shows a window naming the client and the mail
// (recipient, subject, attached files and text).
using System;
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.OutlookTools
{
    public static partial class cOutlook
    {
        /// <summary>Opens a new mail with recipient, subject, body and attached files.</summary>
        public static void createMail(IWin32Window owner, string to, object recipients, string subject, object cc, string body, string[] attachments)
        {
            cStandIn.showToolForm(owner, "Mail client: new mail to " + to + ", \"" + subject + "\", attachments: " + string.Join(", ", attachments) + Environment.NewLine + body);
        }
    }
}
