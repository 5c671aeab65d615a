using System.Windows.Forms;

namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// The localization's admin tools (settings menu).
    /// </summary>
    public partial interface ILocalization
    {
        /// <summary>Opens the language administration.</summary>
        void openLanguageAdmin(IWin32Window owner);

        /// <summary>Opens the alternate text administration.</summary>
        void openAlternateTextAdmin(IWin32Window owner);
    }
}
