using System.Diagnostics;

namespace Belmeza.Utility
{
    /// <summary>
    /// Starts outside programs: a file with the program registered for it, or a web address in
    /// the browser.
    /// </summary>
    public static partial class cExternalProgram
    {
        #region methods

        /// <summary>Opens a file or a web address with the system's program for it; one that cannot be opened is reported.</summary>
        public static void openFileOrUrl(string fileOrUrl)
        {
            openFileOrUrl(fileOrUrl, -1, -1, null, true);
        }

        /// <summary>Opens a web address in the browser.</summary>
        public static void openUrl(string url)
        {
            openFileOrUrl(url);
        }

        #endregion
    }
}
