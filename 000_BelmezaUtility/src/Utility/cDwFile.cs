using System.IO;
using System.Windows.Forms;

namespace Belmeza.Utility
{
    /// <summary>
    /// File and folder helpers.
    /// </summary>
    public static partial class cDwFile
    {
        #region methods

        /// <summary>Deletes the file; returns whether it is gone.</summary>
        public static bool tryDelete(string path)
        {
            try
            {
                File.Delete(path);
            }
            catch (IOException) { }
            catch (System.UnauthorizedAccessException) { }
            return !File.Exists(path);
        }

        /// <summary>Lets the user pick a folder; "" when cancelled.</summary>
        public static string getFolderName(IWin32Window owner, string description, string initialPath, bool showNewFolderButton)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = description;
                dialog.SelectedPath = initialPath;
                dialog.ShowNewFolderButton = showNewFolderButton;
                return dialog.ShowDialog(owner) == DialogResult.OK ? dialog.SelectedPath : "";
            }
        }

        #endregion
    }
}
