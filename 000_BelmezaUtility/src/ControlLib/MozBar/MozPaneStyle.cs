namespace Belmeza.Utility.ControlLib.MozBar {
  /// <summary>Item sizing of a MozPane.</summary>
  public enum MozPaneStyle {
    /// <summary>All items get the pane's item size.</summary>
    Fixed,
    /// <summary>Each item is as large as its image and text need.</summary>
    AutoSize
  }
}
