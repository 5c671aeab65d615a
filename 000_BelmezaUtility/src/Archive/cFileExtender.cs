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

        /// <summary>
        /// Whether the file exists, asking again up to retries times, 100 ms apart. The FileInfo's own
        /// state is not read, so it does not keep an answer from before the file is written.
        /// </summary>
        public static bool Exists(FileInfo file, int retries)
        {
            for (int i = 0; ; i++)
            {
                bool exists = File.Exists(file.FullName);
                if (exists || i >= retries)
                    return exists;
                Thread.Sleep(100);
            }
        }

        #endregion
    }
}
