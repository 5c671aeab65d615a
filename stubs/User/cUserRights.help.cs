// Stand-in for the user and licence manager dialogs of the user module (not part of this product's
// sources) that the user rights open: each shows a window naming the dialog. Nothing is changed,
// no licence is granted.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Utility.Basics
{
    public partial class cUserRights
    {
        public void startLicenseManager(IWin32Window owner)
        {
            cStandIn.showToolForm(owner, "Licence manager: no licence is present");
        }

        public void openUserAdmin(IWin32Window owner)
        {
            cStandIn.showToolForm(owner, "User administration");
        }

        public void openUserGroupAdmin(IWin32Window owner)
        {
            cStandIn.showToolForm(owner, "User group administration");
        }
    }
}
