using System.Windows.Forms;

namespace Belmeza.Utility
{
    public static partial class cExternalProgram
    {
        /// <summary>Opens the file, folder or address with the shell (the further arguments change nothing here).</summary>
        public static void openFileOrUrl(string fileOrUrl, int width, int height, IWin32Window owner, bool showError)
        {
            openFileOrUrl(fileOrUrl);
        }
    }
}
