namespace Belmeza.Utility.ControlLib {
  /// <summary>A framework control that knows its own visible state.</summary>
  public partial interface IDwControl {
    /// <summary>The visible state set on the control itself, whether or not its parent is shown.</summary>
    bool isStateVisible { get; }
  }
}
