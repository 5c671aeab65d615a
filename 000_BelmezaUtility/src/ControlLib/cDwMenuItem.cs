/*
 * Derives a framework menu item from the classic WinForms MenuItem, passing caption and click
 * handler straight to it.
 */
using System;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>Classic menu item of the framework.</summary>
  public partial class cDwMenuItem : MenuItem {
    public cDwMenuItem() : this(null, null) {
    }

    public cDwMenuItem(string text, EventHandler click) : base(text, click) {
    }
  }
}
