using System.IO;
using System.Windows.Forms;
using Belmeza.Utility.Basics;

namespace Belmeza.Utility
{
    /// <summary>
    /// The program's help: the pages in the folder "help" beside the program.
    /// </summary>
    public static class cDwHelp
    {
        #region methods

        /// <summary>Opens the help's start page; says so when no help is installed.</summary>
        public static void showHelp(IWin32Window owner)
        {
            string startPage = Path.Combine(Application.StartupPath, "help", "index.html");
            if (File.Exists(startPage))
                cExternalProgram.openFileOrUrl(startPage);
            else
                cDwMsg.info(owner, "No help installed ({0}).", startPage);
        }

        #endregion
    }
}
