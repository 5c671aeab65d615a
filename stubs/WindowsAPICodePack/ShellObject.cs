// Stand-in for Microsoft.WindowsAPICodePack.Shell.ShellObject (Windows shell objects), an outside
// library not available here: a file by its path; a ".lnk" file counts as a shortcut.
using System;
using System.IO;

namespace Microsoft.WindowsAPICodePack.Shell
{
    public class ShellObject : IDisposable
    {
        protected ShellObject(string path)
        {
            ParsingName = path;
        }

        /// <summary>The object of the path (a ShellLink for a shortcut).</summary>
        public static ShellObject FromParsingName(string path)
        {
            return Path.GetExtension(path).Equals(".lnk", StringComparison.OrdinalIgnoreCase) ? new ShellLink(path) : new ShellObject(path);
        }

        public string ParsingName { get; }

        public bool IsLink => this is ShellLink;

        public ShellThumbnail Thumbnail { get; } = new ShellThumbnail();

        /// <summary>The file name without extension.</summary>
        public string GetDisplayName(DisplayNameType type)
        {
            return Path.GetFileNameWithoutExtension(ParsingName);
        }

        public void Dispose()
        {
            Thumbnail.SmallBitmap.Dispose();
        }
    }
}
