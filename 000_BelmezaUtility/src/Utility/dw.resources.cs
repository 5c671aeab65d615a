using System;
using System.Drawing;
using System.IO;

namespace Belmeza.Utility
{
    /// <summary>
    /// The program's icons: embedded in the assembly under their file name ("ico.projekt.ico", see
    /// resources.props) and loaded by that name.
    /// </summary>
    public static partial class dw
    {
        #region Icons

        /// <summary>
        /// Loads the embedded icon <paramref name="name"/> in the image nearest to <paramref name="size"/>.
        /// Every caller uses the result at once (ToBitmap, ImageList.Images.Add) and passes
        /// <paramref name="mustExist"/> = true: a missing icon then throws, naming the icon.
        /// With false a missing icon gives null.
        /// </summary>
        public static Icon loadIcon(string name, Size size, bool mustExist)
        {
            using (Stream stream = typeof(dw).Assembly.GetManifestResourceStream(name))
            {
                if (stream == null)
                {
                    if (mustExist)
                        throw new ArgumentException("Icon '" + name + "' is not embedded in the program.", nameof(name));
                    return null;
                }
                return new Icon(stream, size);
            }
        }

        /// <summary>Loads the embedded icon <paramref name="name"/> at <paramref name="size"/> x <paramref name="size"/> pixels.</summary>
        public static Icon loadIcon(string name, int size, bool mustExist)
        {
            return loadIcon(name, new Size(size, size), mustExist);
        }

        #endregion Icons
    }
}
