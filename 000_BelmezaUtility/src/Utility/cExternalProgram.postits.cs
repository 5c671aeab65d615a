using System;
using System.Diagnostics;
using System.Windows.Forms;
using Belmeza.Utility.Basics;

namespace Belmeza.Utility
{
    public static partial class cExternalProgram
    {
        /// <summary>
        /// Opens the file, folder or address with the shell (width and height change nothing here);
        /// with showError a file or address that cannot be opened is reported to the user, else its
        /// error is thrown.
        /// </summary>
        public static void openFileOrUrl(string fileOrUrl, int width, int height, IWin32Window owner, bool showError)
        {
            try
            {
                Process.Start(new ProcessStartInfo(fileOrUrl) { UseShellExecute = true });
            }
            catch (Exception ex) when (showError)
            {
                cDwMsg.error(owner, "Cannot open " + fileOrUrl, ex);
            }
        }
    }
}
