using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Belmeza.Utility.Basics;

namespace Belmeza.Utility.ControlLib {
  /// <summary>
  /// Data grid of the framework: column helpers, the current row (also the one under the last
  /// mouse click), selected rows, the view of the shown table (filters act on it), columns that
  /// take up the remaining width, row reordering by drag and drop, and the column layout saved
  /// per user.
  /// </summary>
  public partial class cDwDataGrid : DataGrid {
    #region *** Fields ***
    private bool _autoResize;
    private int _minWidth;
    private readonly List<string> _autoResizeColumns = new List<string>();
    private readonly Dictionary<string, int> _autoResizeFloor = new Dictionary<string, int>();
    private readonly List<string> _externalColumns = new List<string>();
    private DataRow _lastRow;
    private int _lastClickRow = -1;
    private int _dragRow = -1;
    private string _settingKey;
    private string _dndSequenceName;
    private DataTable _table;
    #endregion

    #region *** Events ***
    /// <summary>Raised when the current row changes.</summary>
    public event RowChangedEventHandler rowChanged;
    /// <summary>Raised before the selected rows are deleted with the Delete key; Cancel keeps them.</summary>
    public event CancelEventHandler BeforeDeleteRow;
    /// <summary>Raised before texts of the grid are translated, so pending changes can be saved first.</summary>
    public event EventHandler saveBeforeTranslate;
    #endregion

    #region *** Construction ***
    public cDwDataGrid() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      ((ISupportInitialize)this).BeginInit();
      this.SuspendLayout();
      this.CaptionVisible = false;
      this.DataMember = "";
      this.HeaderForeColor = SystemColors.ControlText;
      this.Name = "cDwDataGrid";
      ((ISupportInitialize)this).EndInit();
      this.ResumeLayout(false);
    }
    #endregion

    #region *** Properties ***
    /// <summary>The currency manager of the shown list (null while nothing is bound).</summary>
    private CurrencyManager listManager {
      get {
        if(DataSource == null) {
          return null;
        }
        if(BindingContext == null) {
          BindingContext = new BindingContext();
        }
        return (CurrencyManager)BindingContext[DataSource, DataMember ?? ""];
      }
    }

    /// <summary>The view of the shown table: sort and RowFilter act on what the grid shows.</summary>
    public DataView dataView => listManager?.List as DataView;

    /// <summary>The current row, or null.</summary>
    public DataRow currentRow {
      get {
        CurrencyManager cm = listManager;
        if(cm == null || cm.Count == 0 || cm.Position < 0 || cm.Position >= cm.Count) {
          return null;
        }
        return (cm.List[cm.Position] as DataRowView)?.Row;
      }
    }

    /// <summary>When set, the columns marked by columnAutoResize share the width the other columns leave.</summary>
    public bool autoResize {
      get { return _autoResize; }
      set { _autoResize = value; resizeColumns(); }
    }

    /// <summary>Smallest width of an auto-resized column.</summary>
    public int minWidth {
      get { return _minWidth; }
      set { _minWidth = value; resizeColumns(); }
    }

    /// <summary>Column holding the row order: dragging a row onto another moves it there and renumbers this column.</summary>
    public DataColumn dndSequenceColumn {
      get { return dndSequenceName == null ? null : dataView?.Table.Columns[dndSequenceName]; }
      set { _dndSequenceName = value?.ColumnName; }
    }

    /// <summary>Name of the column holding the row order (see dndSequenceColumn).</summary>
    public string dndSequenceName {
      get { return _dndSequenceName; }
      set { _dndSequenceName = value; }
    }

    /// <summary>Columns edited outside the grid (by bound controls); the filter bar searches them too.</summary>
    public IList<string> externalColumns => _externalColumns;

    /// <summary>The table style of the shown table (or the first), null while there is none.</summary>
    private DataGridTableStyle currentTableStyle {
      get {
        string name = dataView?.Table?.TableName;
        if(name != null && TableStyles.Contains(name)) {
          return TableStyles[name];
        }
        return TableStyles.Count > 0 ? TableStyles[0] : null;
      }
    }
    #endregion

    #region *** Table style and columns ***
    public DataGridTableStyle createTableStyle(string tableName) {
      return new DataGridTableStyle {
        MappingName = tableName,
        HeaderForeColor = HeaderForeColor,
        AlternatingBackColor = AlternatingBackColor,
        AllowSorting = AllowSorting
      };
    }

    public DataGridTableStyle createTableStyle(DataTable table) {
      return createTableStyle(table.TableName);
    }

    public cDwDataGridTextBoxColumn addTextColumn(DataGridTableStyle ts, string mappingName, string header, int width, object defaultValue = null) {
      return new cDwDataGridTextBoxColumn(ts, this, mappingName, header, width, defaultValue);
    }

    public cDwDataGridTextBoxColumn addTextColumn(DataGridTableStyle ts, DataColumn column, string header, int width, object defaultValue = null) {
      return addTextColumn(ts, column.ColumnName, header, width, defaultValue);
    }

    /// <summary>A text column for codes (shown in a fixed-pitch font).</summary>
    public cDwDataGridTextBoxColumn addCodeColumn(DataGridTableStyle ts, string mappingName, string header, int width) {
      cDwDataGridTextBoxColumn col = addTextColumn(ts, mappingName, header, width);
      col.TextBox.Font = new Font(FontFamily.GenericMonospace, Font.Size);
      return col;
    }

    /// <summary>A check-box column; twoState = no null state.</summary>
    public cDwDataGridBoolColumn addBoolColumn(DataGridTableStyle ts, string mappingName, string header, int width, object defaultValue, bool twoState, bool readOnly = false) {
      return new cDwDataGridBoolColumn(ts, this, mappingName, header, width, defaultValue, twoState, readOnly);
    }

    public cDwDataGridBoolColumn addBoolColumn(DataGridTableStyle ts, DataColumn column, string header, int width, object defaultValue, bool twoState, bool readOnly = false) {
      return addBoolColumn(ts, column.ColumnName, header, width, defaultValue, twoState, readOnly);
    }

    /// <summary>Sets the default value of the shown table's column for new rows (null = keep).</summary>
    internal void setDefaultValue(string mappingName, object defaultValue) {
      DataTable table = dataView?.Table;
      if(defaultValue != null && table != null && table.Columns.Contains(mappingName)) {
        table.Columns[mappingName].DefaultValue = defaultValue;
      }
    }

    /// <summary>Marks (or unmarks) a column to take part of the remaining width.</summary>
    public void columnAutoResize(bool on, string columnName) {
      _autoResizeColumns.Remove(columnName);
      if(on) {
        _autoResizeColumns.Add(columnName);
      }
      resizeColumns();
    }

    public void columnAutoResize(bool on, DataColumn column) {
      columnAutoResize(on, column.ColumnName);
    }

    /// <summary>Registers a column edited outside the grid.</summary>
    public void addExternalColumn(string columnName) {
      if(!_externalColumns.Contains(columnName)) {
        _externalColumns.Add(columnName);
      }
    }

    /// <summary>Binds a text box to the column of the current row.</summary>
    public void bindExternalDwTextBox(cDwTextBox textBox, DataColumn column, validationT validation, int maxLength) {
      textBox.MaxLength = maxLength;
      textBox.Multiline = validation == validationT.Textarea;
      textBox.DataBindings.Clear();
      textBox.DataBindings.Add("Text", DataSource, string.IsNullOrEmpty(DataMember) ? column.ColumnName : DataMember + "." + column.ColumnName, false, DataSourceUpdateMode.OnValidation, "");
      addExternalColumn(column.ColumnName);
    }

    /// <summary>Writes pending edits (grid cell and bound controls) into the current row.</summary>
    public void forceUpdateData(object sender, EventArgs e) {
      forceOnLeave();
    }

    /// <summary>Ends the edit of the current cell and writes it into the row.</summary>
    public void forceOnLeave() {
      CurrencyManager cm = listManager;
      if(cm == null) {
        return;
      }
      DataGridTableStyle ts = currentTableStyle;
      if(ts != null && CurrentRowIndex >= 0 && CurrentCell.ColumnNumber < ts.GridColumnStyles.Count) {
        EndEdit(ts.GridColumnStyles[CurrentCell.ColumnNumber], CurrentRowIndex, false);
      }
      cm.EndCurrentEdit();
    }

    /// <summary>Raises saveBeforeTranslate (before texts of the grid are translated).</summary>
    protected virtual void OnSaveBeforeTranslate(EventArgs e) {
      saveBeforeTranslate?.Invoke(this, e);
    }
    #endregion

    #region *** Rows ***
    /// <summary>Makes the row current; null = the row under the last mouse click.</summary>
    public void setCurrentRow(DataRow row) {
      if(row == null) {
        if(_lastClickRow >= 0 && _lastClickRow < (listManager?.Count ?? 0)) {
          listManager.Position = _lastClickRow;
        }
        return;
      }
      DataView view = dataView;
      for(int i = 0; i < view.Count; i++) {
        if(view[i].Row == row) {
          listManager.Position = i;
          return;
        }
      }
    }

    /// <summary>Makes the row with that id current; select also selects it.</summary>
    public void setCurrentRowById(int id, DataColumn idColumn, bool select) {
      setCurrentRowById(id, idColumn.ColumnName, select);
    }

    public void setCurrentRowById(int id, string idColumn) {
      setCurrentRowById(id, idColumn, false);
    }

    private void setCurrentRowById(int id, string idColumn, bool select) {
      DataView view = dataView;
      for(int i = 0; i < view.Count; i++) {
        object v = view[i][idColumn];
        if(v != DBNull.Value && Convert.ToInt32(v) == id) {
          listManager.Position = i;
          if(select) {
            Select(i);
          }
          return;
        }
      }
    }

    /// <summary>The selected rows (empty when none).</summary>
    public DataRow[] getSelectedRows() {
      var rows = new List<DataRow>();
      DataView view = dataView;
      if(view != null) {
        for(int i = 0; i < view.Count; i++) {
          if(IsSelected(i)) {
            rows.Add(view[i].Row);
          }
        }
      }
      return rows.ToArray();
    }

    /// <summary>The selected rows, or the current row when none is selected.</summary>
    public DataRow[] getSelectedOrCurrentRows() {
      DataRow[] rows = getSelectedRows();
      if(rows.Length == 0 && currentRow != null) {
        rows = new[] { currentRow };
      }
      return rows;
    }
    #endregion

    #region *** Column widths ***
    /// <summary>Gives the auto-resized columns the width the other columns leave.</summary>
    private void resizeColumns() {
      DataGridTableStyle ts = currentTableStyle;
      if(!_autoResize || ts == null || _autoResizeColumns.Count == 0) {
        return;
      }
      int used = ts.RowHeadersVisible ? ts.RowHeaderWidth : 0;
      var auto = new List<DataGridColumnStyle>();
      foreach(DataGridColumnStyle col in ts.GridColumnStyles) {
        if(_autoResizeColumns.Contains(col.MappingName)) {
          auto.Add(col);
        } else {
          used += col.Width;
        }
      }
      if(auto.Count == 0) {
        return;
      }
      int free = ClientSize.Width - used - SystemInformation.VerticalScrollBarWidth - 4;
      foreach(DataGridColumnStyle col in auto) {
        // the width the column was given in its table style is the floor, so it never vanishes
        if(!_autoResizeFloor.ContainsKey(col.MappingName)) {
          _autoResizeFloor[col.MappingName] = col.Width;
        }
        int width = Math.Max(Math.Max(_minWidth, _autoResizeFloor[col.MappingName]), free / auto.Count);
        if(col.Width != width) {
          col.Width = width;
        }
      }
    }
    #endregion

    #region *** Settings ***
    /// <summary>Sets the column widths stored for this grid on owner (key for grids whose columns differ by mode).</summary>
    public void restoreSettings(Control owner, string key = "") {
      _settingKey = "grid." + owner.Name + "." + Name + key;
      DataGridTableStyle ts = currentTableStyle;
      string s = cDwLayout.get(_settingKey);
      if(ts == null || string.IsNullOrEmpty(s)) {
        resizeColumns();
        return;
      }
      foreach(string part in s.Split(';')) {
        int p = part.LastIndexOf('=');
        if(p > 0 && int.TryParse(part.Substring(p + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out int width)
          && ts.GridColumnStyles.Contains(part.Substring(0, p)) && width > 0) {
          ts.GridColumnStyles[part.Substring(0, p)].Width = width;
        }
      }
      resizeColumns();
    }

    /// <summary>Stores the column widths under the key of restoreSettings.</summary>
    public void saveSettings() {
      DataGridTableStyle ts = currentTableStyle;
      string key = _settingKey ?? (FindForm() is Form f ? "grid." + f.Name + "." + Name : null);
      if(ts == null || key == null) {
        return;
      }
      var sb = new StringBuilder();
      foreach(DataGridColumnStyle col in ts.GridColumnStyles) {
        sb.Append(col.MappingName).Append('=').Append(col.Width.ToString(CultureInfo.InvariantCulture)).Append(';');
      }
      cDwLayout.set(key, sb.ToString());
    }
    #endregion

    #region *** Overrides ***
    protected override void OnResize(EventArgs e) {
      base.OnResize(e);
      resizeColumns();
    }

    protected override void OnDataSourceChanged(EventArgs e) {
      base.OnDataSourceChanged(e);
      resizeColumns();
      if(_table != null) {
        _table.TableCleared -= table_TableCleared;
      }
      _table = dataView?.Table;
      if(_table != null) {
        _table.TableCleared += table_TableCleared;
      }
    }

    /// <summary>
    /// After the shown table is cleared for a refill (the rows an adapter then loads are not always
    /// announced) the grid reads its rows again once the refill is done, so that it lists, and
    /// selects among, the rows the table now holds. A filter or sort of the view is no refill: the
    /// grid follows it by itself, and the focus stays where it is (in a filter box, say).
    /// </summary>
    private void table_TableCleared(object sender, DataTableClearEventArgs e) {
      if(IsHandleCreated) {
        BeginInvoke(new Action(() => listManager?.Refresh()));
      }
    }

    protected override void OnCurrentCellChanged(EventArgs e) {
      base.OnCurrentCellChanged(e);
      raiseRowChanged();
    }

    protected override void OnMouseDown(MouseEventArgs e) {
      HitTestInfo hit = HitTest(e.X, e.Y);
      if(hit.Type == HitTestType.Cell || hit.Type == HitTestType.RowHeader) {
        _lastClickRow = hit.Row;
        _dragRow = (e.Button == MouseButtons.Left && hit.Type == HitTestType.RowHeader && _dndSequenceName != null) ? hit.Row : -1;
        if(e.Button == MouseButtons.Left && hit.Type == HitTestType.Cell && cellButtonHit(hit, e.Location)) {
          return;
        }
      }
      base.OnMouseDown(e);
    }

    protected override void OnMouseUp(MouseEventArgs e) {
      base.OnMouseUp(e);
      if(_dragRow < 0) {
        return;
      }
      HitTestInfo hit = HitTest(e.X, e.Y);
      int from = _dragRow;
      _dragRow = -1;
      if((hit.Type == HitTestType.Cell || hit.Type == HitTestType.RowHeader) && hit.Row != from) {
        moveRow(from, hit.Row);
      }
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
      // only while the grid itself has the focus: in a cell being edited Delete edits the text
      if(keyData == Keys.Delete && Focused && !ReadOnly && dataView != null && dataView.AllowDelete) {
        DataRow[] rows = getSelectedRows();
        if(rows.Length > 0) {
          var e = new CancelEventArgs();
          BeforeDeleteRow?.Invoke(this, e);
          if(!e.Cancel) {
            foreach(DataRow row in rows) {
              row.Delete();
            }
          }
          return true;
        }
      }
      return base.ProcessCmdKey(ref msg, keyData);
    }
    #endregion

    #region *** Helpers ***
    /// <summary>Runs the cell button of a button column when the click hit it.</summary>
    private bool cellButtonHit(HitTestInfo hit, Point location) {
      DataGridTableStyle ts = currentTableStyle;
      if(ts == null || hit.Column < 0 || hit.Column >= ts.GridColumnStyles.Count || hit.Row >= dataView.Count) {
        return false;
      }
      if(!(ts.GridColumnStyles[hit.Column] is cDwDataGridTextButtonColumn col)) {
        return false;
      }
      Rectangle cell = GetCellBounds(hit.Row, hit.Column);
      if(location.X < cell.Right - cDwDataGridTextButtonColumn.buttonWidth(cell)) {
        return false;
      }
      CurrentCell = new DataGridCell(hit.Row, hit.Column);
      col.buttonClicked(hit.Row, dataView[hit.Row].Row);
      // the cell's edit box still holds the text from before the click: drop it, so the cell shows the row's new value
      EndEdit(col, hit.Row, true);
      Invalidate();
      return true;
    }

    /// <summary>Moves the row at from to the place of the row at to and renumbers the sequence column (1, 2, ...).</summary>
    private void moveRow(int from, int to) {
      DataView view = dataView;
      var rows = new List<DataRow>();
      for(int i = 0; i < view.Count; i++) {
        rows.Add(view[i].Row);
      }
      DataRow moved = rows[from];
      rows.RemoveAt(from);
      rows.Insert(to, moved);
      for(int i = 0; i < rows.Count; i++) {
        rows[i][_dndSequenceName] = i + 1;
      }
      setCurrentRow(moved);
    }
    #endregion
  }
}
