using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>Menu item of the framework (tool-strip menus and context menus).</summary>
  public partial class cDwToolStripMenuItem : ToolStripMenuItem, IDwMenuItem {
    private bool _defaultItem;

    #region *** Construction ***
    public cDwToolStripMenuItem() : this(null, null) {
    }

    public cDwToolStripMenuItem(string text, EventHandler click) : base(text, null, click) {
    }
    #endregion

    #region *** Properties ***
    /// <summary>The default item of a menu is shown bold.</summary>
    public bool DefaultItem {
      get { return _defaultItem; }
      set {
        _defaultItem = value;
        Font = new Font(Font, value ? FontStyle.Bold : FontStyle.Regular);
      }
    }

    /// <summary>The visible state set on the item, whether or not its menu is shown.</summary>
    public bool isStateVisible => Available;

    /// <summary>The window the item's menu belongs to (for dialogs the item opens).</summary>
    public IWin32Window owner => ownerForm(this);
    #endregion

    #region *** Methods ***
    /// <summary>Adds a sub-item and returns it.</summary>
    public IDwMenuItem addItem(string text, EventHandler click, object tag) {
      var item = new cDwToolStripMenuItem(text, click) { Tag = tag };
      DropDownItems.Add(item);
      return item;
    }

    /// <summary>Adds an existing item as sub-item.</summary>
    public void addItem(ToolStripItem item) {
      DropDownItems.Add(item);
    }

    /// <summary>Moves the items of source into the sub-items, next to reference (at the end when reference is null).</summary>
    public void addRange(ToolStrip source, ToolStripItem reference, bool before) {
      var items = new List<ToolStripItem>();
      foreach(ToolStripItem item in source.Items) {
        items.Add(item);
      }
      int index = reference == null ? DropDownItems.Count : DropDownItems.IndexOf(reference) + (before ? 0 : 1);
      foreach(ToolStripItem item in items) {
        source.Items.Remove(item);
        DropDownItems.Insert(index++, item);
      }
    }

    /// <summary>Creates a sub-item and inserts it just after reference.</summary>
    public cDwToolStripMenuItem insertMenuItem(string text, EventHandler click, ToolStripItem reference) {
      var item = new cDwToolStripMenuItem(text, click);
      DropDownItems.Insert(DropDownItems.IndexOf(reference) + 1, item);
      return item;
    }

    /// <summary>Hides leading, trailing and doubled separators among the sub-items.</summary>
    public void hideSeparators() {
      hideSeparators(DropDownItems);
    }
    #endregion

    #region *** Shared helpers ***
    /// <summary>Hides leading, trailing and doubled separators (by Available, which does not depend on the menu being shown).</summary>
    internal static void hideSeparators(ToolStripItemCollection items) {
      ToolStripItem lastShown = null;
      foreach(ToolStripItem item in items) {
        if(item is ToolStripSeparator) {
          item.Available = lastShown != null && !(lastShown is ToolStripSeparator);
        }
        if(item.Available) {
          lastShown = item;
        }
      }
      if(lastShown is ToolStripSeparator) {
        lastShown.Available = false;
      }
    }

    /// <summary>The form an item's menu belongs to, following drop-downs up to their owner.</summary>
    internal static IWin32Window ownerForm(ToolStripItem item) {
      while(item != null) {
        ToolStrip strip = item.Owner;
        if(strip is ToolStripDropDown dropDown) {
          if(dropDown.OwnerItem != null) {
            item = dropDown.OwnerItem;
            continue;
          }
          if(dropDown is ContextMenuStrip cms && cms.SourceControl != null) {
            return cms.SourceControl.FindForm();
          }
          return Form.ActiveForm;
        }
        return strip?.FindForm() ?? Form.ActiveForm;
      }
      return Form.ActiveForm;
    }
    #endregion
  }
}
