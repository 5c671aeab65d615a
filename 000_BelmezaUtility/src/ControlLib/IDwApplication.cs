using System.Drawing;

namespace Belmeza.Utility.ControlLib {
  /// <summary>A module panel that names its application and colour for the main window's status bar.</summary>
  public partial interface IDwApplication {
    string applicationName { get; }
    Color applicationColor { get; }
  }
}
