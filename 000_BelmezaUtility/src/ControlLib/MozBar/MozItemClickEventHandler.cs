namespace Belmeza.Utility.ControlLib.MozBar {
  /// <summary>Handler of MozPane.ItemClick.</summary>
  public delegate void MozItemClickEventHandler(object sender, MozItemClickEventArgs e);
}
