using System;
using System.Drawing;
using System.IO;
using System.Linq;

namespace Belmeza.Utility
{
    /// <summary>
    /// Icons and type names the system has for files and file types.
    /// </summary>
    public static class cIconExtractor
    {
        /// <summary>The icon of the file, or null when there is no such file.</summary>
        public static Icon ExtractIconForFile(string fileName, bool small)
        {
            return File.Exists(fileName) ? Icon.ExtractAssociatedIcon(fileName) : null;
        }

        /// <summary>The icon of the file type (extension with dot): that of an empty file of the type.</summary>
        public static Icon ExtractIconForExtension(string extension, bool small)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
            File.WriteAllBytes(file, new byte[0]);
            try
            {
                return ExtractIconForFile(file, small);
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>The name of the file type (extension with dot): its MIME type in the system's list, else the extension.</summary>
        public static string ExtractTypeForExtension(string extension)
        {
            string ext = extension.TrimStart('.').ToLowerInvariant();
            const string types = "/etc/mime.types";
            string line = File.Exists(types) ? File.ReadLines(types).FirstOrDefault(l => !l.StartsWith("#")
                && l.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries).Skip(1).Contains(ext)) : null;
            return line?.Split(new[] { ' ', '\t' }, 2)[0] ?? ext;
        }
    }
}
