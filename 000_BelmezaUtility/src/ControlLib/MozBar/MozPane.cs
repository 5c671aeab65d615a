using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib.MozBar {
  /// <summary>
  /// A bar of MozItem buttons laid out from left to right (wrapping into further rows); a click
  /// raises ItemClick and, unless cancelled, makes the item the selected one.
  /// </summary>
  public partial class MozPane : Panel, ISupportInitialize {
    #region *** Nested types ***
    /// <summary>The items of the pane.</summary>
    public partial class MozItemCollection : IEnumerable<MozItem> {
      private readonly MozPane _pane;
      private readonly List<MozItem> _items = new List<MozItem>();

      internal MozItemCollection(MozPane pane) {
        _pane = pane;
      }

      public void Add(MozItem item) {
        _items.Add(item);
        _pane.Controls.Add(item);
        _pane.layoutItems();
      }

      public void Clear() {
        foreach(MozItem item in _items) {
          _pane.Controls.Remove(item);
        }
        _items.Clear();
        _pane.layoutItems();
      }

      public IEnumerator<MozItem> GetEnumerator() => _items.GetEnumerator();

      IEnumerator IEnumerable.GetEnumerator() => _items.GetEnumerator();
    }
    #endregion

    #region *** Fields ***
    private readonly ToolTip _toolTip = new ToolTip();
    private int _initCount;
    private MozPaneStyle _style = MozPaneStyle.Fixed;
    private bool _reserveSpaceForScrollBar;
    private MozItem _selectedItem;
    #endregion

    #region *** Events ***
    /// <summary>Raised when an item is clicked.</summary>
    public event MozItemClickEventHandler ItemClick;
    #endregion

    public MozPane() {
      Items = new MozItemCollection(this);
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.AutoScroll = true;
      this.Name = "MozPane";
      this.ResumeLayout(false);
    }

    #region *** Properties ***
    /// <summary>The items.</summary>
    public MozItemCollection Items { get; }

    /// <summary>Image list of the items (images are given per item).</summary>
    public ImageList ImageList { get; set; }

    /// <summary>Item sizing.</summary>
    public MozPaneStyle Style {
      get { return _style; }
      set { _style = value; layoutItems(); }
    }

    /// <summary>Keeps room for a vertical scroll bar at the right.</summary>
    public bool reserveSpaceForScrollBar {
      get { return _reserveSpaceForScrollBar; }
      set { _reserveSpaceForScrollBar = value; layoutItems(); }
    }
    #endregion

    #region *** ISupportInitialize ***
    public void BeginInit() {
      _initCount++;
    }

    public void EndInit() {
      if(_initCount > 0) {
        _initCount--;
      }
      layoutItems();
    }
    #endregion

    #region *** Methods ***
    /// <summary>Sets the tooltip of an item.</summary>
    public void setToolTip(MozItem item, string text) {
      _toolTip.SetToolTip(item, text);
    }

    /// <summary>Places the items from left to right, starting a new row when one is full.</summary>
    internal void layoutItems() {
      if(_initCount > 0) {
        return;
      }
      int right = ClientSize.Width - (_reserveSpaceForScrollBar ? SystemInformation.VerticalScrollBarWidth : 0);
      int x = 2, y = 2, rowHeight = 0;
      var fixedSize = new Size(48, 48);
      foreach(MozItem item in Items) {
        Size size = _style == MozPaneStyle.AutoSize ? item.preferredItemSize : fixedSize;
        if(x > 2 && x + size.Width > right) {
          x = 2;
          y += rowHeight + 2;
          rowHeight = 0;
        }
        item.Bounds = new Rectangle(new Point(x, y) + (Size)AutoScrollPosition, size);
        x += size.Width + 2;
        rowHeight = Math.Max(rowHeight, size.Height);
      }
    }

    /// <summary>Raises ItemClick and selects the item unless a handler cancels.</summary>
    internal void itemClicked(MozItem item, MouseButtons button) {
      var e = new MozItemClickEventArgs(item, button);
      OnItemClick(e);
      if(!e.Cancel) {
        if(_selectedItem != null) {
          _selectedItem.selected = false;
        }
        _selectedItem = item;
        item.selected = true;
      }
    }

    protected virtual void OnItemClick(MozItemClickEventArgs e) {
      ItemClick?.Invoke(this, e);
    }
    #endregion

    #region *** Overrides ***
    protected override void OnResize(EventArgs eventargs) {
      base.OnResize(eventargs);
      layoutItems();
    }

    protected override void Dispose(bool disposing) {
      if(disposing) {
        _toolTip.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion
  }
}
