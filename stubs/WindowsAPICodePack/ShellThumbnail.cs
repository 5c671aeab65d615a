// Stand-in for Microsoft.WindowsAPICodePack.Shell.ShellThumbnail, an outside library not available
// here: a blank 16 x 16 picture.
using System.Drawing;

namespace Microsoft.WindowsAPICodePack.Shell
{
    public class ShellThumbnail
    {
        public Bitmap SmallBitmap { get; } = new Bitmap(16, 16);
    }
}
