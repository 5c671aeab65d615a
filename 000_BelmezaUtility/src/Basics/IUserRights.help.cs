using System.Windows.Forms;

namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// The user and licence dialogs of the user rights (help menu, user menu).
    /// </summary>
    public partial interface IUserRights
    {
        /// <summary>Opens the licence manager.</summary>
        void startLicenseManager(IWin32Window owner);

        /// <summary>Opens the user administration.</summary>
        void openUserAdmin(IWin32Window owner);

        /// <summary>Opens the user group administration.</summary>
        void openUserGroupAdmin(IWin32Window owner);
    }
}
