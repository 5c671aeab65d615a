using System.Data;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>
  /// Adjustments to Mono's DataGrid.
  /// Mono's DataGrid empties DataMember when DataSource is set to null, and binding the source again
  /// without its member drops the column styles of the table style. The grid therefore keeps the
  /// member it was given and binds a source set again together with that member, as .NET's grid
  /// keeps it.
  /// When a row filter of the view hides the current row and brings it back, Mono's grid changes no
  /// current cell (nor a current row): the filter bar lets the grid check its current row.
  /// </summary>
  public partial class cDwDataGrid {
    #region *** Fields ***
    private string _dataMember = "";
    #endregion

    #region *** Binding ***
    /// <summary>The shown data source; set again after null, it is bound with the last DataMember.</summary>
    public new object DataSource {
      get { return base.DataSource; }
      set {
        if(value != null && base.DataSource == null && _dataMember.Length > 0) {
          SetDataBinding(value, _dataMember);
        } else {
          base.DataSource = value;
        }
      }
    }

    /// <summary>The shown table of the data source.</summary>
    public new string DataMember {
      get { return base.DataMember; }
      set {
        _dataMember = value ?? "";
        base.DataMember = value;
      }
    }
    #endregion

    #region *** Row filter ***
    /// <summary>
    /// Sets the row filter of the shown view. When a filter changes the rows of its view, Mono's
    /// currency manager moves to its new position before the grid has built its rows anew, and the
    /// grid, still on its old rows, scrolls, paints and starts an edit there: it fails on a row that
    /// is gone (and then shows no row again after an empty list, or ends the program while it
    /// paints). The grid is therefore unbound while the filter changes, then bound again and put on
    /// the position of the currency manager.
    /// Mono's currency manager also pushes its current row to the bound controls before it moves
    /// into a shorter list, and fails there (its position then stays past the list's end): the
    /// position is first moved within the rows the filter leaves.
    /// </summary>
    internal void setRowFilter(string filter) {
      DataView view = dataView;
      CurrencyManager cm = listManager;
      object source = base.DataSource;
      string member = base.DataMember;
      SetDataBinding(null, "");
      if(cm.Position > 0) {
        int count = new DataView(view.Table, filter, view.Sort, view.RowStateFilter).Count;
        if(cm.Position >= count) {
          cm.Position = System.Math.Max(count - 1, 0);
        }
      }
      view.RowFilter = filter;
      SetDataBinding(source, member);
      if(cm.Position > 0) {
        CurrentRowIndex = cm.Position;
      }
    }
    #endregion

    #region *** Current row ***
    /// <summary>
    /// Makes the first row current when rows came back after an empty list (Mono's currency manager
    /// stays before the first row) and raises rowChanged when the current row is a new one.
    /// </summary>
    internal void checkCurrentRow() {
      CurrencyManager cm = listManager;
      if(cm != null && cm.Position < 0 && cm.Count > 0) {
        cm.Position = 0;
      }
      raiseRowChanged();
    }

    /// <summary>Raises rowChanged when the current row is another than at the last call.</summary>
    private void raiseRowChanged() {
      DataRow row = currentRow;
      if(row != _lastRow) {
        DataRow old = _lastRow;
        _lastRow = row;
        rowChanged?.Invoke(this, new RowChangedEventArgs(old, row));
      }
    }
    #endregion

    #region *** Keys ***
    /// <summary>
    /// Mono's grid keeps Escape for its cell editor even when it is read-only, so the form's Cancel
    /// button never sees it; a read-only grid passes Escape on to that button.
    /// </summary>
    protected override bool ProcessDialogKey(Keys keyData) {
      IButtonControl cancel = FindForm()?.CancelButton;
      if(keyData == Keys.Escape && ReadOnly && cancel != null) {
        cancel.PerformClick();
        return true;
      }
      return base.ProcessDialogKey(keyData);
    }
    #endregion
  }
}
