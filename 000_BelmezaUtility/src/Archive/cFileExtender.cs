using System.IO;
using System.Threading;

namespace Belmeza.Utility.Archive
{
    /// <summary>
    /// File checks for files that may appear with a delay (network folders).
    /// </summary>
    public static class cFileExtender
    {
        #region methods

        /// <summary>Whether the file exists, asking again up to retries times, 100 ms apart.</summary>
        public static bool Exists(FileInfo file, int retries)
        {
            for (int i = 0; ; i++)
            {
                file.Refresh();
                if (file.Exists || i >= retries)
                    return file.Exists;
                Thread.Sleep(100);
            }
        }

        #endregion
    }
}
