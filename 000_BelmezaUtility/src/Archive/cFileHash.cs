using System;
using System.IO;
using System.Security.Cryptography;

namespace Belmeza.Utility.Archive
{
    /// <summary>
    /// Hashes of file contents, to tell whether two files are equal.
    /// </summary>
    public static class cFileHash
    {
        #region methods

        /// <summary>The SHA-1 of the file's content (hex); null when the file can't be read.</summary>
        public static string hash1(FileInfo file)
        {
            try
            {
                using (FileStream stream = file.OpenRead())
                using (SHA1 sha1 = SHA1.Create())
                {
                    return BitConverter.ToString(sha1.ComputeHash(stream)).Replace("-", "");
                }
            }
            catch (IOException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
        }

        #endregion
    }
}
