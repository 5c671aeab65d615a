using System;
using System.Data;

namespace Belmeza.Utility.ControlLib {
  /// <summary>The current row of a cDwDataGrid changed.</summary>
  public partial class RowChangedEventArgs : EventArgs {
    public RowChangedEventArgs(DataRow oldRow, DataRow newRow) {
      this.oldRow = oldRow;
      this.newRow = newRow;
    }

    /// <summary>The row that was current before (may be null).</summary>
    public DataRow oldRow { get; }

    /// <summary>The row that is current now (may be null).</summary>
    public DataRow newRow { get; }
  }
}
