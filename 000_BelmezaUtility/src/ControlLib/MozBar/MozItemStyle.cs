namespace Belmeza.Utility.ControlLib.MozBar {
  /// <summary>How a MozItem is drawn.</summary>
  public enum MozItemStyle {
    /// <summary>Image with the text below.</summary>
    Picture,
    /// <summary>Text only.</summary>
    Text,
    /// <summary>Big image only (the text is shown as tooltip).</summary>
    BigImageOnly
  }
}
