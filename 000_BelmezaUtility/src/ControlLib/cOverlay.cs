using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>
  /// A text (or, through draw, a graphic) drawn over the image of a cDwPictureBox at its own
  /// bounds; anchored like a control; a click on it raises click.
  /// </summary>
  public partial class cOverlay : Component {
    /// <summary>Draws the overlay instead of its text.</summary>
    public delegate void dlgDraw(cOverlay overlay, Graphics g, Bitmap bmp, Rectangle bounds);

    #region *** Fields ***
    /// <summary>Format of the text (alignment from textAlign).</summary>
    protected StringFormat _stringFormat = new StringFormat();
    /// <summary>Drawing of the overlay; null = its text.</summary>
    protected dlgDraw draw;
    private Rectangle _bounds = new Rectangle(0, 0, 100, 20);
    private string _text = "";
    private Font _font = SystemFonts.DefaultFont;
    private Color _foreColor = SystemColors.ControlText;
    private Color _backColor = Color.Empty;
    private ContentAlignment _textAlign = ContentAlignment.TopLeft;
    private bool _autoSize;
    #endregion

    #region *** Events ***
    /// <summary>Raised when the overlay is clicked.</summary>
    public event EventHandler click;
    #endregion

    #region *** Properties ***
    /// <summary>The picture box the overlay is shown on.</summary>
    internal cDwPictureBox owner { get; set; }

    public string Name { get; set; }
    public AnchorStyles Anchor { get; set; } = AnchorStyles.Top | AnchorStyles.Left;
    public int Left { get { return _bounds.X; } set { _bounds.X = value; invalidate(); } }
    public int Top { get { return _bounds.Y; } set { _bounds.Y = value; invalidate(); } }
    public int Width { get { return _bounds.Width; } set { _bounds.Width = value; invalidate(); } }
    public int Height { get { return _bounds.Height; } set { _bounds.Height = value; invalidate(); } }
    public Size Size { get { return _bounds.Size; } set { _bounds.Size = value; invalidate(); } }
    public Rectangle Bounds => _bounds;
    public Font Font { get { return _font; } set { _font = value; autoSize(); invalidate(); } }
    public Color ForeColor { get { return _foreColor; } set { _foreColor = value; invalidate(); } }
    /// <summary>Unset (Empty), the overlay takes its picture box's BackColor, as a control takes its parent's.</summary>
    public Color BackColor { get { return _backColor.IsEmpty && owner != null ? owner.BackColor : _backColor; } set { _backColor = value; invalidate(); } }

    public string Text {
      get { return _text; }
      set { _text = value ?? ""; autoSize(); invalidate(); }
    }

    /// <summary>With AutoSize the overlay takes the size of its text (growing to the left when aligned right).</summary>
    public bool AutoSize {
      get { return _autoSize; }
      set { _autoSize = value; autoSize(); }
    }

    public ContentAlignment textAlign {
      get { return _textAlign; }
      set {
        _textAlign = value;
        int x = (int)value;
        _stringFormat.Alignment = (x & 0x444) != 0 ? StringAlignment.Far : (x & 0x222) != 0 ? StringAlignment.Center : StringAlignment.Near;
        _stringFormat.LineAlignment = x >= 0x100 ? StringAlignment.Far : x >= 0x10 ? StringAlignment.Center : StringAlignment.Near;
        invalidate();
      }
    }
    #endregion

    #region *** Methods ***
    /// <summary>A Graphics to measure with (of the picture box when shown).</summary>
    public Graphics CreateGraphics() {
      if(owner != null && owner.IsHandleCreated) {
        return owner.CreateGraphics();
      }
      return Graphics.FromImage(new Bitmap(1, 1));
    }

    /// <summary>Repaints the overlay's area.</summary>
    public void invalidate() {
      owner?.Invalidate(_bounds);
    }

    /// <summary>Draws the overlay.</summary>
    internal void paint(Graphics g, Bitmap bmp) {
      if(draw != null) {
        draw(this, g, bmp, _bounds);
        return;
      }
      if(_backColor.A > 0) {
        using(var back = new SolidBrush(_backColor)) {
          g.FillRectangle(back, _bounds);
        }
      }
      using(var brush = new SolidBrush(_foreColor)) {
        g.DrawString(_text, _font, brush, _bounds, _stringFormat);
      }
    }

    internal void onClick(EventArgs e) {
      click?.Invoke(this, e);
    }

    private void autoSize() {
      if(!_autoSize) {
        return;
      }
      Size size;
      using(Graphics g = CreateGraphics()) {
        size = Size.Ceiling(g.MeasureString(_text.Length == 0 ? " " : _text, _font));
      }
      if((Anchor & AnchorStyles.Right) != 0 && (Anchor & AnchorStyles.Left) == 0) {
        _bounds.X += _bounds.Width - size.Width;
      }
      _bounds.Size = size;
    }
    #endregion

    protected override void Dispose(bool disposing) {
      if(disposing) {
        _stringFormat.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
