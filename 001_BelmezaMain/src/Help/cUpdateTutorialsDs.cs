using System.IO;
using System.IO.Compression;

namespace Belmeza.Main.Help
{
    /// <summary>
    /// The tutorial/template list as the tutorial server sends it: DataSet XML, gzip-compressed.
    /// </summary>
    public class cUpdateTutorialsDs : SchemaUpdateTutorials
    {
        #region members

        /// <summary>
        /// Reads a downloaded list into the tables.
        /// </summary>
        internal void readStream(Stream stream)
        {
            using (GZipStream unzipped = new GZipStream(stream, CompressionMode.Decompress, true))
            {
                ReadXml(unzipped);
            }
        }

        #endregion
    }
}
