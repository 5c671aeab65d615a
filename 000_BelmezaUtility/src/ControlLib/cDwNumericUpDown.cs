using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>Numeric up-down of the framework.</summary>
  public partial class cDwNumericUpDown : NumericUpDown {
  }
}
