using System.Drawing;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>
  /// Tab control of the framework: optional frame colour and text colour of the tab headers
  /// (drawn by the control itself once one of them is set) and a font for the pages.
  /// </summary>
  public partial class cDwTabControl : TabControl {
    #region *** Fields ***
    private Color _frameColor = Color.Empty;
    private Color _textColor = Color.Empty;
    private Font _pageFont;
    #endregion

    #region *** Construction ***
    public cDwTabControl() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.Name = "cDwTabControl";
      this.ResumeLayout(false);
    }
    #endregion

    #region *** Properties ***
    /// <summary>Background of the tab headers; Empty = system colour.</summary>
    public Color frameColor {
      get { return _frameColor; }
      set {
        _frameColor = value;
        if(!value.IsEmpty) {
          DrawMode = TabDrawMode.OwnerDrawFixed;
        }
        Invalidate();
      }
    }

    /// <summary>Colour of the header texts; Empty = system colour.</summary>
    public Color textColor {
      get { return _textColor; }
      set {
        _textColor = value;
        if(!value.IsEmpty) {
          DrawMode = TabDrawMode.OwnerDrawFixed;
        }
        Invalidate();
      }
    }

    /// <summary>Font of the pages (the header keeps the control's Font).</summary>
    public Font pageFont {
      get { return _pageFont; }
      set {
        _pageFont = value;
        foreach(TabPage page in TabPages) {
          page.Font = value;
        }
      }
    }
    #endregion

    #region *** Overrides ***
    protected override void OnControlAdded(ControlEventArgs e) {
      base.OnControlAdded(e);
      if(_pageFont != null && e.Control is TabPage) {
        e.Control.Font = _pageFont;
      }
    }

    protected override void OnDrawItem(DrawItemEventArgs e) {
      if(e.Index >= 0 && e.Index < TabPages.Count) {
        Color back = _frameColor.IsEmpty ? SystemColors.Control : _frameColor;
        Color fore = _textColor.IsEmpty ? SystemColors.ControlText : _textColor;
        using(var brush = new SolidBrush(back)) {
          e.Graphics.FillRectangle(brush, e.Bounds);
        }
        TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, e.Bounds, fore,
          TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
      }
      base.OnDrawItem(e);
    }
    #endregion
  }
}
