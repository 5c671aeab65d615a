using System.IO;
using System.IO.Compression;

namespace Belmeza.Utility
{
    /// <summary>
    /// Compressed (gzip) files.
    /// </summary>
    public static partial class cCompress
    {
        #region methods

        /// <summary>The uncompressed content of a gzip file, as a stream positioned at its start.</summary>
        public static Stream unCompressStream(string path)
        {
            MemoryStream content = new MemoryStream();
            using (FileStream file = File.OpenRead(path))
            using (GZipStream unzipped = new GZipStream(file, CompressionMode.Decompress))
            {
                unzipped.CopyTo(content);
            }
            content.Position = 0;
            return content;
        }

        #endregion
    }
}
