using System;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib.MozBar {
  /// <summary>A MozItem was clicked; Cancel keeps it from becoming the selected item.</summary>
  public partial class MozItemClickEventArgs : EventArgs {
    public MozItemClickEventArgs(MozItem item, MouseButtons button) {
      MozItem = item;
      Button = button;
    }

    /// <summary>The clicked item.</summary>
    public MozItem MozItem { get; }

    /// <summary>The mouse button used.</summary>
    public MouseButtons Button { get; }

    /// <summary>Set by a handler: the item does not become selected.</summary>
    public bool Cancel { get; set; }
  }
}
