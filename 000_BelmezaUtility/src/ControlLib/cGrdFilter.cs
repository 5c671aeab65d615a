using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>
  /// Filter bar of a cDwDataGrid: the text typed in is searched in all shown columns of the grid
  /// through grid.dataView.RowFilter. The bar is shown by the menu item of createShowFilterMenuItem.
  /// </summary>
  public partial class cGrdFilter : UserControl {
    #region *** Fields ***
    private Label lblFilter;
    private TextBox txtFilter;
    private cDwDataGrid _grid;
    private MenuItem _menuItem;
    private bool _fixedReadOnly;
    #endregion

    public cGrdFilter() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.lblFilter = new Label();
      this.txtFilter = new TextBox();
      this.SuspendLayout();
      // 
      // lblFilter
      // 
      this.lblFilter.AutoSize = true;
      this.lblFilter.Dock = DockStyle.Left;
      this.lblFilter.Name = "lblFilter";
      this.lblFilter.Padding = new Padding(0, 4, 4, 0);
      this.lblFilter.Text = "Filter";
      // 
      // txtFilter
      // 
      this.txtFilter.Dock = DockStyle.Fill;
      this.txtFilter.Name = "txtFilter";
      this.txtFilter.TextChanged += new EventHandler(this.txtFilter_TextChanged);
      // 
      // cGrdFilter
      // 
      this.Controls.Add(this.txtFilter);
      this.Controls.Add(this.lblFilter);
      this.Height = 24;
      this.Name = "cGrdFilter";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #region *** Properties ***
    /// <summary>When set, the filter keeps its editable state whatever the read-only state of the form.</summary>
    public bool fixedReadOnly {
      get { return _fixedReadOnly; }
      set { _fixedReadOnly = value; }
    }

    /// <summary>The grid the filter acts on.</summary>
    public cDwDataGrid grid {
      get { return _grid; }
      set { _grid = value; applyFilter(); }
    }

    /// <summary>The filter text.</summary>
    public string filterText {
      get { return txtFilter.Text; }
      set { txtFilter.Text = value; }
    }
    #endregion

    #region *** Methods ***
    /// <summary>A menu item that shows or hides the filter bar for the grid.</summary>
    public MenuItem createShowFilterMenuItem(cDwDataGrid grd) {
      _grid = grd;
      _menuItem = new MenuItem("Filter", (s, e) => showFilter(!Visible)) { Checked = Visible };
      return _menuItem;
    }

    /// <summary>Shows the bar (and puts the cursor into it) or hides it and clears the filter.</summary>
    public void showFilter(bool show) {
      Visible = show;
      if(_menuItem != null) {
        _menuItem.Checked = show;
      }
      if(show) {
        txtFilter.Focus();
      } else {
        txtFilter.Text = "";
      }
    }

    private void txtFilter_TextChanged(object sender, EventArgs e) {
      applyFilter();
    }

    /// <summary>Sets the grid's RowFilter: rows with the text in any shown column.</summary>
    private void applyFilter() {
      DataView view = _grid?.dataView;
      if(view == null) {
        return;
      }
      string text = txtFilter.Text.Trim();
      if(text.Length == 0) {
        _grid.setRowFilter("");
        return;
      }
      string pattern = text.Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
      var sb = new StringBuilder();
      var columns = new List<string>();
      foreach(DataGridColumnStyle col in columnStyles(view)) {
        columns.Add(col.MappingName);
      }
      foreach(string name in _grid.externalColumns) {
        if(view.Table.Columns.Contains(name) && view.Table.Columns[name].DataType == typeof(string)) {
          columns.Add(name);
        }
      }
      foreach(string name in columns) {
        if(!view.Table.Columns.Contains(name)) {
          continue;
        }
        if(sb.Length > 0) {
          sb.Append(" OR ");
        }
        sb.Append("CONVERT([").Append(name.Replace("]", "\\]")).Append("], 'System.String') LIKE '%").Append(pattern).Append("%'");
      }
      _grid.setRowFilter(sb.ToString());
    }

    private GridColumnStylesCollection columnStyles(DataView view) {
      DataGridTableStyle ts = _grid.TableStyles.Contains(view.Table.TableName) ? _grid.TableStyles[view.Table.TableName]
                            : (_grid.TableStyles.Count > 0 ? _grid.TableStyles[0] : null);
      if(ts == null) {
        ts = new DataGridTableStyle { MappingName = view.Table.TableName };
        foreach(DataColumn c in view.Table.Columns) {
          ts.GridColumnStyles.Add(new DataGridTextBoxColumn { MappingName = c.ColumnName });
        }
      }
      return ts.GridColumnStyles;
    }
    #endregion
  }
}
