using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib
{
    /// <summary>
    /// Reads an image list of a form's resources from text: the number of blank images (16 x 16
    /// pixels) that the form's designer code expects in the list. The form fills the list itself.
    /// </summary>
    public class cImageListStreamerConverter : TypeConverter
    {
        #region Nested types

        /// <summary>Stands for an ImageListStreamer while it is written and read back.</summary>
        [Serializable]
        private class cStreamerData : ISerializable
        {
            private readonly byte[] _data;

            public cStreamerData(byte[] data)
            {
                _data = data;
            }

            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                info.SetType(typeof(ImageListStreamer));
                info.AddValue("Data", _data);
            }
        }

        #endregion Nested types

        #region Constants

        private const int imageSize = 16;
        private const int columns = 4;

        #endregion Constants

        #region Methods

        /// <summary>Lets the resources of every form read image lists from text.</summary>
        public static void register()
        {
            TypeDescriptor.AddAttributes(typeof(ImageListStreamer), new TypeConverterAttribute(typeof(cImageListStreamerConverter)));
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// An image list stream with the number of blank images the text gives.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (!(value is string text))
            {
                return base.ConvertFrom(context, culture, value);
            }
            var formatter = new BinaryFormatter();
            using (var ms = new MemoryStream())
            {
                formatter.Serialize(ms, new cStreamerData(streamData(int.Parse(text.Trim(), CultureInfo.InvariantCulture))));
                ms.Position = 0;
                return formatter.Deserialize(ms);
            }
        }

        /// <summary>
        /// The serialized form of an image list with count blank images: the signature "MSFt"
        /// followed by the run-length coded list header and bitmap.
        /// </summary>
        private static byte[] streamData(int count)
        {
            int width = columns * imageSize;
            int height = Math.Max(1, (count + columns - 1) / columns) * imageSize;
            int pixelBytes = width * height * 4;
            using (var ms = new MemoryStream())
            using (var w = new BinaryWriter(ms))
            {
                // list header
                w.Write((ushort)0x4C49);
                w.Write((ushort)0x101);
                w.Write((ushort)count);
                w.Write((ushort)count);
                w.Write((ushort)columns);
                w.Write((ushort)imageSize);
                w.Write((ushort)imageSize);
                w.Write(0u);
                w.Write((ushort)0x20);
                for (int i = 0; i < 4; i++) w.Write((short)-1);
                // bitmap file: 32 bits per pixel, all pixels transparent black
                w.Write((ushort)0x4D42);
                w.Write(54 + pixelBytes);
                w.Write(0);
                w.Write(54);
                w.Write(40);
                w.Write(width);
                w.Write(height);
                w.Write((ushort)1);
                w.Write((ushort)32);
                w.Write(0);
                w.Write(0);
                w.Write(0);
                w.Write(0);
                w.Write(0);
                w.Write(0);
                w.Write(new byte[pixelBytes]);
                w.Flush();
                return runLengthCode(ms.ToArray());
            }
        }

        /// <summary>"MSFt" followed by pairs of repeat count and byte.</summary>
        private static byte[] runLengthCode(byte[] data)
        {
            using (var ms = new MemoryStream())
            {
                ms.Write(new byte[] { (byte)'M', (byte)'S', (byte)'F', (byte)'t' }, 0, 4);
                for (int i = 0; i < data.Length;)
                {
                    int run = 1;
                    while (run < 255 && i + run < data.Length && data[i + run] == data[i]) run++;
                    ms.WriteByte((byte)run);
                    ms.WriteByte(data[i]);
                    i += run;
                }
                return ms.ToArray();
            }
        }

        #endregion Methods
    }
}
