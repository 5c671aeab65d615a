using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Belmeza.Database;
using Belmeza.Utility.Basics;

namespace Belmeza.Utility.ControlLib {
  /// <summary>
  /// Base of the table editing dialogs: a grid over a list (loaded by recordSource or set by the
  /// derived form in _ListDs/_viewList), a filter bar, OK / Cancel / Apply and a status bar.
  /// OK and Apply call saveTableChanges.
  /// </summary>
  public partial class fTableEdit : fDwForm {
    #region *** Controls ***
    private IContainer components;
    protected cDwDataGrid grdMain;
    protected cGrdFilter grdFltrMain;
    protected cDwButton cmdOk;
    protected cDwButton cmdCancel;
    protected cDwButton cmdAccept;
    protected cDwStatusStrip statusBar;
    protected ToolTip toolTip1;
    #endregion

    #region *** Fields ***
    /// <summary>The DataSet holding the edited list.</summary>
    protected DataSet _ListDs;
    /// <summary>The DataSet loaded by recordSource.</summary>
    protected DataSet _localDs;
    /// <summary>The view the grid shows.</summary>
    protected DataView _viewList;
    /// <summary>Set when the data was changed since the last save.</summary>
    protected bool _dataModified;
    /// <summary>The database of recordSource.</summary>
    protected cWhDb _db;
    /// <summary>The table loaded by recordSource.</summary>
    protected string tblName;
    /// <summary>After saving, the table is read again from the database (to get ids and values set there).</summary>
    protected bool refillDatasetAfterSave;
    private cDataSetHelper _helper;
    #endregion

    #region *** Construction ***
    public fTableEdit() {
      InitializeComponent();
    }

    protected override void Dispose(bool disposing) {
      if(disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.components = new Container();
      this.grdMain = new cDwDataGrid();
      this.grdFltrMain = new cGrdFilter();
      this.cmdOk = new cDwButton();
      this.cmdCancel = new cDwButton();
      this.cmdAccept = new cDwButton();
      this.statusBar = new cDwStatusStrip();
      this.toolTip1 = new ToolTip(this.components);
      ((ISupportInitialize)this.grdMain).BeginInit();
      this.SuspendLayout();
      // 
      // grdFltrMain
      // 
      this.grdFltrMain.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.grdFltrMain.Location = new Point(4, 4);
      this.grdFltrMain.Name = "grdFltrMain";
      this.grdFltrMain.Size = new Size(592, 24);
      this.grdFltrMain.TabIndex = 0;
      this.grdFltrMain.Visible = false;
      // 
      // grdMain
      // 
      this.grdMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.grdMain.Location = new Point(4, 32);
      this.grdMain.Name = "grdMain";
      this.grdMain.Size = new Size(592, 300);
      this.grdMain.TabIndex = 1;
      this.grdMain.BeforeDeleteRow += new CancelEventHandler(this.grdMain_BeforeDeleteRow);
      this.grdMain.DoubleClick += new EventHandler(this.grdMain_DoubleClick);
      // 
      // cmdAccept
      // 
      this.cmdAccept.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.cmdAccept.Location = new Point(359, 342);
      this.cmdAccept.Name = "cmdAccept";
      this.cmdAccept.Size = new Size(75, 23);
      this.cmdAccept.TabIndex = 2;
      this.cmdAccept.Text = "Apply";
      this.cmdAccept.Click += new EventHandler(this.cmdAccept_Click);
      // 
      // cmdOk
      // 
      this.cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.cmdOk.Location = new Point(440, 342);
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
      this.cmdCancel.Location = new Point(521, 342);
      this.cmdCancel.Name = "cmdCancel";
      this.cmdCancel.Size = new Size(75, 23);
      this.cmdCancel.TabIndex = 4;
      this.cmdCancel.Text = "Cancel";
      // 
      // statusBar
      // 
      this.statusBar.Dock = DockStyle.Bottom;
      this.statusBar.Name = "statusBar";
      // 
      // fTableEdit
      // 
      this.AcceptButton = this.cmdOk;
      this.CancelButton = this.cmdCancel;
      this.ClientSize = new Size(600, 394);
      this.Controls.Add(this.grdFltrMain);
      this.Controls.Add(this.grdMain);
      this.Controls.Add(this.cmdAccept);
      this.Controls.Add(this.cmdOk);
      this.Controls.Add(this.cmdCancel);
      this.Controls.Add(this.statusBar);
      this.Name = "fTableEdit";
      ((ISupportInitialize)this.grdMain).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    #region *** Data ***
    /// <summary>
    /// Loads the table of the query (its FROM table becomes tblName) into _localDs (= _ListDs), with
    /// idColumn as key for saving, and shows it sorted by nameColumn.
    /// </summary>
    protected void recordSource(cWhDb db, string sql, string nameColumn, string idColumn, OleDbParameter[] parameters) {
      _db = db;
      Match m = Regex.Match(sql, @"\bFROM\s+(?:\w+\.)?\[?(\w+)\]?", RegexOptions.IgnoreCase);
      tblName = m.Success ? m.Groups[1].Value : "table";
      _localDs = new DataSet();
      DataTable table = _localDs.Tables.Add(tblName);
      _helper = new cDataSetHelper(db, _localDs);
      _helper.openTableSp(table, sql, parameters, idColumn, CommandType.Text, false);
      _ListDs = _localDs;
      _viewList = new DataView(table) { Sort = nameColumn };
      _viewList.ListChanged += (s, e) => _dataModified = true;
      grdMain.DataSource = _viewList;
      _dataModified = false;
    }

    /// <summary>True when the list holds unsaved changes.</summary>
    protected bool hasChanges() {
      grdMain.forceOnLeave();
      return _dataModified || (_ListDs != null && _ListDs.HasChanges());
    }

    /// <summary>Shows the filter bar for the grid; keyboardControl (if a control) sends its typed keys to the filter.</summary>
    protected void enableFilter(object keyboardControl) {
      grdFltrMain.grid = grdMain;
      grdFltrMain.Visible = true;
      if(keyboardControl is Control c) {
        c.KeyPress += (s, e) => {
          if(!char.IsControl(e.KeyChar)) {
            grdFltrMain.filterText += e.KeyChar;
            e.Handled = true;
          }
        };
      }
    }
    #endregion

    #region *** Virtual members ***
    /// <summary>Writes the changes of the table loaded by recordSource to the database.</summary>
    protected virtual void saveTableChanges() {
      grdMain.forceOnLeave();
      if(_helper == null) {
        throw new InvalidOperationException(GetType().Name + " holds no table of recordSource to save");
      }
      _helper.update(_localDs.Tables[tblName]);
      if(refillDatasetAfterSave) {
        // cleared first: the saved table is read again as the database holds it
        _helper.fillTable(_localDs.Tables[tblName], true);
      }
      _dataModified = false;
    }

    /// <summary>Before rows are deleted: the deletion is refused when the list does not allow it.</summary>
    protected virtual void grdMain_BeforeDeleteRow(object sender, CancelEventArgs e) {
      e.Cancel = grdMain.dataView == null || !grdMain.dataView.AllowDelete;
    }

    /// <summary>The double click on the grid: the base starts editing the current cell.</summary>
    protected virtual void runDefaultAction() {
      DataGridTableStyle ts = grdMain.TableStyles.Count > 0 ? grdMain.TableStyles[0] : null;
      if(ts != null && grdMain.CurrentRowIndex >= 0 && grdMain.CurrentCell.ColumnNumber < ts.GridColumnStyles.Count) {
        grdMain.BeginEdit(ts.GridColumnStyles[grdMain.CurrentCell.ColumnNumber], grdMain.CurrentRowIndex);
      }
    }
    #endregion

    #region *** Handlers ***
    private void grdMain_DoubleClick(object sender, EventArgs e) {
      runDefaultAction();
    }

    private void cmdAccept_Click(object sender, EventArgs e) {
      try {
        noteListChanges();
        saveTableChanges();
      } catch(Exception ex) {
        cDwMsg.error(ex.Message, ex);
      }
    }

    /// <summary>Changes of a list that the derived form set in _ListDs count as modified data too.</summary>
    private void noteListChanges() {
      if(_ListDs != null && _ListDs.HasChanges()) {
        _dataModified = true;
      }
    }

    private void cmdOk_Click(object sender, EventArgs e) {
      try {
        noteListChanges();
        saveTableChanges();
        DialogResult = DialogResult.OK;
        Close();
      } catch(Exception ex) {
        cDwMsg.error(ex.Message, ex);
      }
    }
    #endregion
  }
}
