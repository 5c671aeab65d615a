using System;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>A menu item of the framework (a cDwToolStripMenuItem) as seen by menu builders.</summary>
  public partial interface IDwMenuItem {
    event EventHandler DropDownOpening;
    bool DefaultItem { get; set; }
    bool Checked { get; set; }
    bool Enabled { get; set; }
    bool Visible { get; set; }
    string Text { get; set; }
    object Tag { get; set; }

    /// <summary>Adds a sub-item and returns it.</summary>
    IDwMenuItem addItem(string text, EventHandler click, object tag);

    /// <summary>Adds an existing item as sub-item.</summary>
    void addItem(ToolStripItem item);

    /// <summary>Moves the items of source into this item's sub-items, next to reference (or at the end when reference is null).</summary>
    void addRange(ToolStrip source, ToolStripItem reference, bool before);
  }
}
