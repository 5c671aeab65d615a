using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>Classic context menu of the framework; vParam carries a value for the item handlers.</summary>
  public partial class cDwContextMenu : ContextMenu {
    /// <summary>A value the menu's handlers read (for example the object the menu was opened for).</summary>
    public object vParam { get; set; }
  }
}
