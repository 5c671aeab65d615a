using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Utility
{
    /// <summary>
    /// Picture helpers: sizes, scaled copies, bytes.
    /// </summary>
    public static class cImage
    {
        /// <summary>
        /// The largest size within maxSize with the aspect ratio of imgSize; with onlyReduce a
        /// smaller picture keeps its size.
        /// </summary>
        public static Size reduceSizeMaintainAspectRatio(Size maxSize, Size imgSize, bool onlyReduce)
        {
            if (imgSize.Width <= 0 || imgSize.Height <= 0)
                return Size.Empty;
            double factor = Math.Min((double)maxSize.Width / imgSize.Width, (double)maxSize.Height / imgSize.Height);
            if (onlyReduce && factor > 1)
                factor = 1;
            return new Size((int)(imgSize.Width * factor), (int)(imgSize.Height * factor));
        }

        /// <summary>
        /// A new picture of the size with src drawn into it: stretched for expand, otherwise
        /// scaled to fit with its aspect ratio and centred (normal: at its own size, top left).
        /// </summary>
        public static Bitmap createScaledBmp(Bitmap src, Size size, ExtendedSizeModeT mode)
        {
            Bitmap bmp = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Rectangle target;
                if (mode == ExtendedSizeModeT.expand)
                    target = new Rectangle(Point.Empty, size);
                else if (mode == ExtendedSizeModeT.Zoom)
                {
                    Size fit = reduceSizeMaintainAspectRatio(size, src.Size, false);
                    target = new Rectangle((size.Width - fit.Width) / 2, (size.Height - fit.Height) / 2, fit.Width, fit.Height);
                }
                else
                    target = new Rectangle(Point.Empty, src.Size);
                g.DrawImage(src, target);
            }
            return bmp;
        }

        /// <summary>The picture's bytes in the format.</summary>
        public static byte[] byteArrayFromBitmap(Bitmap bmp, ImageFormat format)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                bmp.Save(ms, format);
                return ms.ToArray();
            }
        }
    }
}
