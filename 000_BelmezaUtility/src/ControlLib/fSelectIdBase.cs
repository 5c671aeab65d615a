/*
 * Builds a picker dialog over a DataTable. A derived form calls showTable, which wraps the table
 * in a read-only view sorted by the name column, builds the grid columns, hooks the filter bar to
 * the grid and moves to the preselected id. Moving through rows fills the description box. OK or a
 * double click on the grid turns the picked rows into ItemSelected events and closes with
 * DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>
  /// Dialog to pick one (or, with allowMultiSelect, several) rows of a table: a filter bar, a
  /// grid with the name and extra columns, the description of the current row, OK and Cancel.
  /// OK raises ItemSelected for each picked id.
  /// </summary>
  public partial class fSelectIdBase : fDwForm {
    #region *** Nested types ***
    /// <summary>Handler of ItemSelected.</summary>
    public delegate void selectionEventHandler(object sender, selectionEventArgs e);

    /// <summary>The extra columns shown beside the name.</summary>
    public partial class cExtraColumnCollection {
      /// <summary>
      /// Parallel lists: add appends to all three, so index i of each describes the same column.
      /// </summary>
      internal readonly List<string> columns = new List<string>();
      internal readonly List<string> captions = new List<string>();
      internal readonly List<bool> autoResize = new List<bool>();

      /// <summary>Adds a column with its caption; autoResize: it shares the remaining width.</summary>
      public void add(string column, string caption, bool autoResize) {
        columns.Add(column);
        captions.Add(caption);
        this.autoResize.Add(autoResize);
      }
    }
    #endregion

    #region *** Controls ***
    private IContainer components;
    protected cGrdFilter grdFltr;
    protected cDwDataGrid grdSelect;
    protected TextBox txtDescription;
    protected cDwButton cmdOk;
    protected cDwButton cmdCancel;
    #endregion

    #region *** Fields ***
    private DataView _view;
    private string _idColumn;
    private string _descriptionColumn;
    #endregion

    #region *** Events ***
    /// <summary>Raised on OK for each picked id.</summary>
    public event selectionEventHandler ItemSelected;
    #endregion

    public fSelectIdBase() {
      InitializeComponent();
    }

    /// <summary>
    /// Disposes the designer's component container before the base form.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if(disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Cancel closes through its DialogResult without raising ItemSelected; the grid's DoubleClick
    /// runs the same handler as OK.
    /// </summary>
    private void InitializeComponent() {
      this.components = new Container();
      this.grdFltr = new cGrdFilter();
      this.grdSelect = new cDwDataGrid();
      this.txtDescription = new TextBox();
      this.cmdOk = new cDwButton();
      this.cmdCancel = new cDwButton();
      ((ISupportInitialize)this.grdSelect).BeginInit();
      this.SuspendLayout();
      // 
      // grdFltr
      // 
      this.grdFltr.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.grdFltr.Location = new Point(4, 4);
      this.grdFltr.Name = "grdFltr";
      this.grdFltr.Size = new Size(392, 24);
      this.grdFltr.TabIndex = 0;
      // 
      // grdSelect
      // 
      this.grdSelect.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.grdSelect.Location = new Point(4, 32);
      this.grdSelect.Name = "grdSelect";
      this.grdSelect.ReadOnly = true;
      this.grdSelect.Size = new Size(392, 220);
      this.grdSelect.TabIndex = 1;
      this.grdSelect.DoubleClick += new EventHandler(this.cmdOk_Click);
      this.grdSelect.rowChanged += new RowChangedEventHandler(this.grdSelect_rowChanged);
      // 
      // txtDescription
      // 
      this.txtDescription.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.txtDescription.Location = new Point(4, 256);
      this.txtDescription.Multiline = true;
      this.txtDescription.Name = "txtDescription";
      this.txtDescription.ReadOnly = true;
      this.txtDescription.Size = new Size(392, 48);
      this.txtDescription.TabIndex = 2;
      // 
      // cmdOk
      // 
      this.cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.cmdOk.Location = new Point(240, 310);
      this.cmdOk.Name = "cmdOk";
      this.cmdOk.Size = new Size(75, 23);
      this.cmdOk.TabIndex = 3;
      this.cmdOk.Text = "OK";
      this.cmdOk.Click += new EventHandler(this.cmdOk_Click);
      // 
      // cmdCancel
      // 
      this.cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.cmdCancel.DialogResult = DialogResult.Cancel;
      this.cmdCancel.Location = new Point(321, 310);
      this.cmdCancel.Name = "cmdCancel";
      this.cmdCancel.Size = new Size(75, 23);
      this.cmdCancel.TabIndex = 4;
      this.cmdCancel.Text = "Cancel";
      // 
      // fSelectIdBase
      // 
      this.AcceptButton = this.cmdOk;
      this.CancelButton = this.cmdCancel;
      this.ClientSize = new Size(400, 340);
      this.Controls.Add(this.grdFltr);
      this.Controls.Add(this.grdSelect);
      this.Controls.Add(this.txtDescription);
      this.Controls.Add(this.cmdOk);
      this.Controls.Add(this.cmdCancel);
      this.Name = "fSelectIdBase";
      this.StartPosition = FormStartPosition.CenterParent;
      ((ISupportInitialize)this.grdSelect).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #region *** Properties ***
    /// <summary>Whether several rows may be picked.</summary>
    public bool allowMultiSelect { get; set; }

    /// <summary>The (last) picked id, -1 while none.</summary>
    public int selectedId { get; private set; } = -1;
    #endregion

    #region *** Methods ***
    /// <summary>Shows the table: name column, extra columns, description below; selectedId becomes the current row.</summary>
    protected void showTable(DataTable table, string idColumn, string nameColumn, cExtraColumnCollection extraColumns, string descriptionColumn, int selectedId, bool showId) {
      _idColumn = idColumn;
      _descriptionColumn = descriptionColumn;
      txtDescription.Visible = descriptionColumn != null;
      // The view forbids adding, deleting and editing, and its sort by nameColumn sets the row
      // order of the grid.
      _view = new DataView(table) { AllowNew = false, AllowDelete = false, AllowEdit = false, Sort = nameColumn };
      grdSelect.DataSource = _view;
      DataGridTableStyle ts = grdSelect.createTableStyle(table);
      if(showId) {
        grdSelect.addTextColumn(ts, idColumn, idColumn, 50);
      }
      // The name column takes the dialog title as its caption; with showId the id column comes
      // first, 50 px wide.
      grdSelect.addTextColumn(ts, nameColumn, Text, 150);
      grdSelect.columnAutoResize(true, nameColumn);
      if(extraColumns != null) {
        for(int i = 0; i < extraColumns.columns.Count; i++) {
          grdSelect.addTextColumn(ts, extraColumns.columns[i], extraColumns.captions[i], 100);
          grdSelect.columnAutoResize(extraColumns.autoResize[i], extraColumns.columns[i]);
        }
      }
      grdSelect.TableStyles.Add(ts);
      grdSelect.autoResize = true;
      grdFltr.grid = grdSelect;
      // -1 means no preselection: the current row is left as the grid sets it.
      if(selectedId != -1) {
        grdSelect.setCurrentRowById(selectedId, idColumn);
      }
      showDescription();
    }

    /// <summary>
    /// Does nothing without a description column; with no current row the box is emptied.
    /// </summary>
    private void showDescription() {
      if(_descriptionColumn != null) {
        DataRow row = grdSelect.currentRow;
        txtDescription.Text = row == null ? "" : row[_descriptionColumn].ToString();
      }
    }

    private void grdSelect_rowChanged(object sender, RowChangedEventArgs e) {
      showDescription();
    }

    private void cmdOk_Click(object sender, EventArgs e) {
      // In multi-select mode the selected rows (or the current one) are taken; otherwise only the
      // current row, so an empty grid yields no rows.
      DataRow[] rows = allowMultiSelect ? grdSelect.getSelectedOrCurrentRows()
                                        : (grdSelect.currentRow == null ? new DataRow[0] : new[] { grdSelect.currentRow });
      // Nothing to pick: the dialog stays open.
      if(rows.Length == 0) {
        return;
      }
      foreach(DataRow row in rows) {
        // After the loop selectedId holds the id of the last row handled, which callers such as
        // selectId read.
        selectedId = Convert.ToInt32(row[_idColumn]);
        ItemSelected?.Invoke(this, new selectionEventArgs(selectedId));
      }
      DialogResult = DialogResult.OK;
      Close();
    }
    #endregion
  }
}
