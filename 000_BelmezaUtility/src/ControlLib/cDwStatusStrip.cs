using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>Status strip painted in a colour fading from backColor (top) to shadeColor (bottom).</summary>
  public partial class cDwStatusStrip : StatusStrip {
    private Color _backColor = Color.Empty;
    private Color _shadeColor = Color.Empty;

    public cDwStatusStrip() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.Name = "cDwStatusStrip";
      this.ResumeLayout(false);
    }

    /// <summary>Top colour of the background; Empty = the system's look.</summary>
    public Color backColor {
      get { return _backColor; }
      set { _backColor = value; Invalidate(); }
    }

    /// <summary>Bottom colour of the background; Empty = backColor.</summary>
    public Color shadeColor {
      get { return _shadeColor; }
      set { _shadeColor = value; Invalidate(); }
    }

    protected override void OnPaintBackground(PaintEventArgs e) {
      if(_backColor.IsEmpty || Width <= 0 || Height <= 0) {
        base.OnPaintBackground(e);
        return;
      }
      Color bottom = _shadeColor.IsEmpty ? _backColor : _shadeColor;
      e.Graphics.Clear(SystemColors.Control);
      using(var brush = new LinearGradientBrush(ClientRectangle, _backColor, bottom, LinearGradientMode.Vertical)) {
        e.Graphics.FillRectangle(brush, ClientRectangle);
      }
    }
  }
}
