using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>
  /// Context menu of the framework: item helpers, showing at a control, and merging its items
  /// into another menu while that one is open.
  /// </summary>
  public partial class cDwContextMenuStrip : ContextMenuStrip {
    #region *** Fields ***
    private cDwContextMenuStrip _mergeTarget;
    private List<ToolStripItem> _mergedItems;
    private ToolStripSeparator _mergeSeparator;
    #endregion

    #region *** Construction ***
    public cDwContextMenuStrip() {
      InitializeComponent();
    }

    public cDwContextMenuStrip(IContainer container) : base(container) {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.Name = "cDwContextMenuStrip";
      this.ResumeLayout(false);
    }
    #endregion

    #region *** Items ***
    /// <summary>Adds an item and returns it.</summary>
    public IDwMenuItem addItem(string text, EventHandler click, object tag) {
      var item = new cDwToolStripMenuItem(text, click) { Tag = tag };
      Items.Add(item);
      return item;
    }

    /// <summary>Adds a separator next to reference (at the end when reference is null).</summary>
    public ToolStripSeparator addSeparator(ToolStripItem reference, bool before) {
      var separator = new cDwToolStripSeparator();
      int index = reference == null ? Items.Count : Items.IndexOf(reference) + (before ? 0 : 1);
      Items.Insert(index, separator);
      return separator;
    }
    #endregion

    #region *** Show ***
    /// <summary>Shows the menu below the control, or at the mouse position.</summary>
    public void show(Control owner, bool atMousePosition = false) {
      Show(owner, atMousePosition ? owner.PointToClient(Cursor.Position) : new Point(0, owner.Height));
    }
    #endregion

    #region *** Merge ***
    /// <summary>
    /// Shows this menu's items at the end of target (behind a separator) until mergeMenu is called
    /// again; mergeMenu(null) takes them back.
    /// </summary>
    public void mergeMenu(cDwContextMenuStrip target) {
      if(_mergeTarget != null) {
        _mergeTarget.Items.Remove(_mergeSeparator);
        foreach(ToolStripItem item in _mergedItems) {
          _mergeTarget.Items.Remove(item);
          Items.Add(item);
        }
        _mergeSeparator.Dispose();
        _mergeTarget = null;
        _mergedItems = null;
        _mergeSeparator = null;
      }
      if(target == null || target == this || Items.Count == 0) {
        return;
      }
      _mergeTarget = target;
      _mergedItems = new List<ToolStripItem>();
      foreach(ToolStripItem item in Items) {
        _mergedItems.Add(item);
      }
      _mergeSeparator = new cDwToolStripSeparator();
      target.Items.Add(_mergeSeparator);
      foreach(ToolStripItem item in _mergedItems) {
        Items.Remove(item);
        target.Items.Add(item);
      }
    }
    #endregion
  }
}
