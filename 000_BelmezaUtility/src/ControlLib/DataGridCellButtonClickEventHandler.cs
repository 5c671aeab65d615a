namespace Belmeza.Utility.ControlLib {
  /// <summary>Handler of cDwDataGridTextButtonColumn.CellButtonClicked.</summary>
  public delegate void DataGridCellButtonClickEventHandler(object sender, DataGridCellButtonClickEventArgs e);
}
