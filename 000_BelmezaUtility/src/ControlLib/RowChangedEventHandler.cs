namespace Belmeza.Utility.ControlLib {
  /// <summary>Handler of cDwDataGrid.rowChanged.</summary>
  public delegate void RowChangedEventHandler(object sender, RowChangedEventArgs e);
}
