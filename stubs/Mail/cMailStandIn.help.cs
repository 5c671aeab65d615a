// Stand-in for the mail module (Belmeza.Mail), not part of this product's sources: its admin tools
// show a window naming them; the desktop mail client's add-in is not installed.
using System.Windows.Forms;
using Belmeza.StandIn;
using Belmeza.Utility.Basics;

namespace Belmeza.Mail
{
    public partial class cMailStandIn
    {
        /// <summary>right id (table tUserRight) of the mail administration</summary>
        private const int rightMailAdmin = 1003;

        /// <summary>Whether the user may administer the mail settings: with the edit right of the mail administration.</summary>
        public bool allowEmailAdmin(bool showMessage) => Belmeza.Utility.dw.userRights().hasUserRight(rightMailAdmin, rightsT.edit);

        /// <summary>Whether the mail client's add-in is active: it is not installed.</summary>
        public bool outlookAddInActive(IWin32Window owner) => false;

        public void outlookAddInActive(IWin32Window owner, Tristate active)
        {
            cStandIn.showToolForm(owner, "Mail client add-in (not installed): " + active);
        }

        public void startMailConfiguration(IWin32Window owner)
        {
            cStandIn.showToolForm(owner, "Mail profile");
        }

        public void startFavoriteMailAddressAdministration(IWin32Window owner)
        {
            cStandIn.showToolForm(owner, "Favourite mail addresses");
        }

        public void startMailStatusAdministration(IWin32Window owner)
        {
            cStandIn.showToolForm(owner, "Mail status");
        }

        public void startLocalEmailDomainAdministration(IWin32Window owner)
        {
            cStandIn.showToolForm(owner, "Local mail domains");
        }
    }
}
