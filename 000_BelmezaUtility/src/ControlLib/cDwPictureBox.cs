using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>
  /// Picture box of the framework: the image is kept as bytes (ExtendedImage, for database
  /// columns), overlays (texts, graphics) are drawn over it, and while not read-only a double
  /// click lets the user load another image (scaled to bestSize), which raises ExtendedImageChanged.
  /// </summary>
  public partial class cDwPictureBox : PictureBox, ISupportInitialize {
    #region *** Nested types ***
    /// <summary>Handler of BeforeDisplayImage.</summary>
    public delegate void logoEventHandler(object sender, logoEventArgs e);

    /// <summary>The overlays of the picture box.</summary>
    public partial class cOverlayCollection {
      private readonly cDwPictureBox _owner;
      private readonly List<cOverlay> _items = new List<cOverlay>();

      internal cOverlayCollection(cDwPictureBox owner) {
        _owner = owner;
      }

      internal IList<cOverlay> items => _items;

      public void add(cOverlay overlay) {
        overlay.owner = _owner;
        _items.Add(overlay);
        _owner.Invalidate();
      }
    }
    #endregion

    #region *** Fields ***
    private object _extendedImage = DBNull.Value;
    private bool _readOnly = true;
    private ExtendedSizeModeT _extendedSizeMode = ExtendedSizeModeT.Zoom;
    private Size _lastSize;
    #endregion

    #region *** Events ***
    /// <summary>Raised when the user changed the image.</summary>
    public event EventHandler ExtendedImageChanged;
    /// <summary>Raised before a new image is shown.</summary>
    public event logoEventHandler BeforeDisplayImage;
    #endregion

    public cDwPictureBox() {
      overlayCollection = new cOverlayCollection(this);
      InitializeComponent();
    }

    private void InitializeComponent() {
      ((ISupportInitialize)this).BeginInit();
      this.Name = "cDwPictureBox";
      this.SizeMode = PictureBoxSizeMode.Zoom;
      ((ISupportInitialize)this).EndInit();
      _lastSize = Size;
    }

    #region *** Properties ***
    /// <summary>Whether the overlays are drawn.</summary>
    public bool enableOverlay { get; set; }

    /// <summary>The overlays.</summary>
    public cOverlayCollection overlayCollection { get; }

    /// <summary>Size the user's images are scaled to (Empty = as loaded).</summary>
    public Size bestSize { get; set; }

    /// <summary>While read-only the user cannot change the image.</summary>
    public bool readOnly {
      get { return _readOnly; }
      set { _readOnly = value; }
    }

    /// <summary>How the image is sized.</summary>
    public ExtendedSizeModeT extendedSizeMode {
      get { return _extendedSizeMode; }
      set {
        _extendedSizeMode = value;
        switch(value) {
          case ExtendedSizeModeT.Zoom: SizeMode = PictureBoxSizeMode.Zoom; break;
          case ExtendedSizeModeT.expand: SizeMode = PictureBoxSizeMode.StretchImage; break;
          case ExtendedSizeModeT.center: SizeMode = PictureBoxSizeMode.CenterImage; break;
          default: SizeMode = PictureBoxSizeMode.Normal; break;
        }
      }
    }

    /// <summary>The image as bytes (byte[]), or DBNull when there is none.</summary>
    [Bindable(true)]
    public object ExtendedImage {
      get { return _extendedImage; }
      set {
        _extendedImage = value is byte[] ? value : DBNull.Value;
        Bitmap bmp = null;
        if(_extendedImage is byte[] bytes && bytes.Length > 0) {
          using(var ms = new MemoryStream(bytes)) {
            bmp = new Bitmap(ms);
          }
        }
        BeforeDisplayImage?.Invoke(this, new logoEventArgs(bmp));
        Image?.Dispose();
        Image = bmp;
      }
    }
    #endregion

    #region *** Methods ***
    /// <summary>Sets the read-only state; fixedState keeps it when the form switches its edit state.</summary>
    public void forcedReadOnly(bool readOnly, bool fixedState) {
      _readOnly = readOnly;
      fixedReadOnly = fixedState;
    }

    /// <summary>Whether the read-only state stays as set by forcedReadOnly.</summary>
    public bool fixedReadOnly { get; private set; }

    /// <summary>Sets the image from a bitmap (stored as PNG); raiseChanged raises ExtendedImageChanged.</summary>
    public void setExtendedImage(Bitmap bmp, bool raiseChanged) {
      if(bmp == null) {
        ExtendedImage = DBNull.Value;
      } else {
        using(var ms = new MemoryStream()) {
          bmp.Save(ms, ImageFormat.Png);
          ExtendedImage = ms.ToArray();
        }
      }
      if(raiseChanged) {
        OnExtendedImageChanged(EventArgs.Empty);
      }
    }

    /// <summary>Binds ExtendedImage to the column of the view's current row.</summary>
    public void AddBindingExtendedImage(DataView view, DataColumn column) {
      DataBindings.Add(nameof(ExtendedImage), view, column.ColumnName, true, DataSourceUpdateMode.OnPropertyChanged, DBNull.Value);
    }

    /// <summary>
    /// Fits the width to the zoomed image at the current height; returns by how much the width
    /// shrank (allowGrow: the width may also grow, giving a negative result).
    /// </summary>
    public int optimizeWidth(bool allowGrow) {
      if(Image == null || Image.Height == 0) {
        return 0;
      }
      int width = (int)Math.Ceiling((double)Image.Width * ClientSize.Height / Image.Height) + (Width - ClientSize.Width);
      int delta = Width - width;
      if(delta < 0 && !allowGrow) {
        return 0;
      }
      Width = width;
      return delta;
    }

    protected virtual void OnExtendedImageChanged(EventArgs e) {
      ExtendedImageChanged?.Invoke(this, e);
    }
    #endregion

    #region *** Overrides ***
    protected override void OnPaint(PaintEventArgs pe) {
      base.OnPaint(pe);
      if(!enableOverlay) {
        return;
      }
      foreach(cOverlay overlay in overlayCollection.items) {
        overlay.paint(pe.Graphics, Image as Bitmap);
      }
    }

    protected override void OnMouseClick(MouseEventArgs e) {
      base.OnMouseClick(e);
      if(!enableOverlay) {
        return;
      }
      foreach(cOverlay overlay in overlayCollection.items) {
        if(overlay.Bounds.Contains(e.Location)) {
          overlay.onClick(EventArgs.Empty);
          return;
        }
      }
    }

    protected override void OnDoubleClick(EventArgs e) {
      base.OnDoubleClick(e);
      if(_readOnly) {
        return;
      }
      using(var dialog = new OpenFileDialog { Filter = "*.png;*.jpg;*.jpeg;*.gif;*.bmp|*.png;*.jpg;*.jpeg;*.gif;*.bmp" }) {
        if(dialog.ShowDialog(FindForm()) != DialogResult.OK) {
          return;
        }
        using(var loaded = new Bitmap(dialog.FileName)) {
          Bitmap bmp = bestSize.IsEmpty ? new Bitmap(loaded) : new Bitmap(loaded, bestSize);
          setExtendedImage(bmp, true);
          bmp.Dispose();
        }
      }
    }

    /// <summary>Moves the overlays anchored right or bottom with the size change.</summary>
    protected override void OnResize(EventArgs e) {
      base.OnResize(e);
      if(overlayCollection == null) {
        return; // resized by the base constructor, before the overlays exist
      }
      int dx = Width - _lastSize.Width;
      int dy = Height - _lastSize.Height;
      _lastSize = Size;
      foreach(cOverlay overlay in overlayCollection.items) {
        if((overlay.Anchor & AnchorStyles.Right) != 0 && (overlay.Anchor & AnchorStyles.Left) == 0) {
          overlay.Left += dx;
        }
        if((overlay.Anchor & AnchorStyles.Bottom) != 0 && (overlay.Anchor & AnchorStyles.Top) == 0) {
          overlay.Top += dy;
        }
      }
    }
    #endregion
  }
}
