using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>Tool-strip button of the framework.</summary>
  public partial class cDwToolStripButton : ToolStripButton {
  }
}
