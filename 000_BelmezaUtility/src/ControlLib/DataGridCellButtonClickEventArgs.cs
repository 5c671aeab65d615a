using System;
using System.Data;

namespace Belmeza.Utility.ControlLib {
  /// <summary>The button of a cDwDataGridTextButtonColumn cell was clicked; cancel stops the column's own handling.</summary>
  public partial class DataGridCellButtonClickEventArgs : EventArgs {
    public DataGridCellButtonClickEventArgs(int rowNumber, DataRow row) {
      this.rowNumber = rowNumber;
      this.row = row;
    }

    /// <summary>The grid row of the cell.</summary>
    public int rowNumber { get; }

    /// <summary>The data row of the cell.</summary>
    public DataRow row { get; }

    /// <summary>Set by a handler: the column does not go on with its own handling.</summary>
    public bool cancel { get; set; }
  }
}
