using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>Separator of the framework menus and tool strips.</summary>
  public partial class cDwToolStripSeparator : ToolStripSeparator {
  }
}
