using System;
using System.Drawing;

namespace Belmeza.Utility
{
    /// <summary>
    /// Icons and type names the system has for files and file types.
    /// </summary>
    public static class cIconExtractor
    {
        /// <summary>The icon of the file.</summary>
        public static Icon ExtractIconForFile(string fileName, bool small)
        {
            throw new NotImplementedException("issue 6");
        }

        /// <summary>The icon of the file type (extension with dot).</summary>
        public static Icon ExtractIconForExtension(string extension, bool small)
        {
            throw new NotImplementedException("issue 6");
        }

        /// <summary>The name of the file type (extension with dot).</summary>
        public static string ExtractTypeForExtension(string extension)
        {
            throw new NotImplementedException("issue 6");
        }
    }
}
