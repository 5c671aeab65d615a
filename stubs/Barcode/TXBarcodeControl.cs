// Stand-in for the barcode control of an outside library (TXTextControl.Barcode.TXBarcodeControl):
// draws the QR code of its text, the code made by the NuGet package QRCoder.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using QRCoder;

namespace TXTextControl.Barcode
{
    public class TXBarcodeControl : Control
    {
        #region fields

        private int _upperTextLength;
        private QRCodeData _code;

        #endregion

        #region constructor

        public TXBarcodeControl()
        {
            Dock = DockStyle.Fill;
            BackColor = Color.White;
            DoubleBuffered = true;
        }

        #endregion

        #region properties

        /// <summary>
        /// BarcodeType is stored but never read: this stub always draws a QR code, whereas the
        /// library's control draws the barcode type chosen here.
        /// </summary>
        public BarcodeType BarcodeType { get; set; }

        /// <summary>The most characters of Text that are encoded (0 = all).</summary>
        public int UpperTextLength
        {
            get => _upperTextLength;
            set { _upperTextLength = value; makeCode(); }
        }

        #endregion

        #region drawing

        protected override void OnTextChanged(EventArgs e)
        {
            makeCode();
            base.OnTextChanged(e);
        }

        private void makeCode()
        {
            string text = _upperTextLength > 0 && Text.Length > _upperTextLength ? Text.Substring(0, _upperTextLength) : Text;
            using (QRCodeGenerator generator = new QRCodeGenerator())
            {
                _code = text.Length == 0 ? null : generator.CreateQrCode(text, QRCodeGenerator.ECCLevel.Q);
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_code == null)
                return;
            int modules = _code.ModuleMatrix.Count;
            int moduleSize = Math.Max(1, Math.Min(ClientSize.Width, ClientSize.Height) / modules);
            int left = (ClientSize.Width - modules * moduleSize) / 2;
            int top = (ClientSize.Height - modules * moduleSize) / 2;
            for (int y = 0; y < modules; y++)
            {
                BitArray line = _code.ModuleMatrix[y];
                for (int x = 0; x < modules; x++)
                {
                    if (line[x])
                        e.Graphics.FillRectangle(Brushes.Black, left + x * moduleSize, top + y * moduleSize, moduleSize, moduleSize);
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            Invalidate();
            base.OnResize(e);
        }

        #endregion
    }
}
