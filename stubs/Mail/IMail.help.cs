// Interface of the mail module's connector (Belmeza.Mail), not part of this product's sources:
// the mail settings the settings menu opens.
using System.Windows.Forms;
using Belmeza.Utility.Basics;

namespace Belmeza.Mail
{
    public partial interface IMail
    {
        bool allowEmailAdmin(bool showMessage);
        bool outlookAddInActive(IWin32Window owner);
        void outlookAddInActive(IWin32Window owner, Tristate active);
        void startMailConfiguration(IWin32Window owner);
        void startFavoriteMailAddressAdministration(IWin32Window owner);
        void startMailStatusAdministration(IWin32Window owner);
        void startLocalEmailDomainAdministration(IWin32Window owner);
    }
}
