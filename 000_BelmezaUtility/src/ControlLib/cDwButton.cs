using System.Drawing;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>Button of the framework: image from the program's icons, a transparent colour, a fixed read-only state.</summary>
  public partial class cDwButton : Button {
    #region *** Fields ***
    private bool _fixedReadOnly;
    private string _imageResource;
    private Color _transparent = Color.Empty;
    #endregion

    public cDwButton() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.Name = "cDwButton";
      this.ResumeLayout(false);
    }

    #region *** Properties ***
    /// <summary>When set the button stays disabled whatever the form's edit state.</summary>
    public bool fixedReadOnly {
      get { return _fixedReadOnly; }
      set {
        _fixedReadOnly = value;
        Enabled = !value;
      }
    }

    /// <summary>Name of the program icon shown on the button ("ico.&lt;name&gt;.ico").</summary>
    public string imageResource {
      get { return _imageResource; }
      set {
        _imageResource = value;
        Image = string.IsNullOrEmpty(value) ? null : dw.loadIcon("ico." + value + ".ico", 16, true).ToBitmap();
        applyTransparent();
      }
    }

    /// <summary>The colour of the image that is drawn transparent.</summary>
    public Color transparent {
      get { return _transparent; }
      set {
        _transparent = value;
        applyTransparent();
      }
    }
    #endregion

    private void applyTransparent() {
      if(!_transparent.IsEmpty && Image is Bitmap bmp) {
        bmp.MakeTransparent(_transparent);
      }
    }
  }
}
