/*
 * Dialog for editing an SQL command and testing it: the Test button runs the text of txtSql on
 * dw.whDb into a fresh DataSet, lets derived dialogs add columns through createExtraColumns, then
 * shows the first table in the read-only grid. OK and Cancel close the dialog through their
 * DialogResult.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Belmeza.Utility.Basics;

namespace Belmeza.Utility.ControlLib.SQLEdit {
  /// <summary>
  /// Dialog to edit an SQL command: the text on top, a test run that shows the result in the grid
  /// below (derived dialogs add computed columns in createExtraColumns), OK and Cancel.
  /// </summary>
  public partial class fSqlCommandEdit : fDwForm {
    #region *** Controls ***
    private IContainer components;
    protected ToolTip toolTip1;
    protected Panel panelTop;
    protected Label lbCommandCaption;
    protected TextBox txtSql;
    protected Splitter splitterSqlExpanded;
    protected Panel panelCenter;
    protected cDwDataGrid grdTest;
    protected Splitter splitter1;
    protected Panel panelBottom;
    protected cDwButton cmdTest;
    protected cDwButton cmdOk;
    protected cDwButton cmdCancel;
    #endregion

    /// <summary>The result of the last test run.</summary>
    protected DataSet _testDs;

    public fSqlCommandEdit() {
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
      this.toolTip1 = new ToolTip(this.components);
      this.panelTop = new Panel();
      this.lbCommandCaption = new Label();
      this.txtSql = new TextBox();
      this.splitterSqlExpanded = new Splitter();
      this.panelCenter = new Panel();
      this.grdTest = new cDwDataGrid();
      this.splitter1 = new Splitter();
      this.panelBottom = new Panel();
      this.cmdTest = new cDwButton();
      this.cmdOk = new cDwButton();
      this.cmdCancel = new cDwButton();
      this.panelTop.SuspendLayout();
      this.panelCenter.SuspendLayout();
      this.panelBottom.SuspendLayout();
      ((ISupportInitialize)this.grdTest).BeginInit();
      this.SuspendLayout();
      // 
      // panelTop
      // 
      this.panelTop.Controls.Add(this.txtSql);
      this.panelTop.Controls.Add(this.lbCommandCaption);
      this.panelTop.Dock = DockStyle.Top;
      this.panelTop.Name = "panelTop";
      this.panelTop.Size = new Size(600, 160);
      // 
      // lbCommandCaption
      // 
      this.lbCommandCaption.Dock = DockStyle.Top;
      this.lbCommandCaption.Name = "lbCommandCaption";
      this.lbCommandCaption.Size = new Size(600, 18);
      this.lbCommandCaption.Text = "SQL";
      // 
      // txtSql
      // 
      this.txtSql.AcceptsReturn = true;
      this.txtSql.AcceptsTab = true;
      this.txtSql.Dock = DockStyle.Fill;
      this.txtSql.Font = new Font(FontFamily.GenericMonospace, 9f);
      this.txtSql.Multiline = true;
      this.txtSql.Name = "txtSql";
      this.txtSql.ScrollBars = ScrollBars.Both;
      this.txtSql.WordWrap = false;
      // 
      // splitterSqlExpanded
      // 
      this.splitterSqlExpanded.Dock = DockStyle.Top;
      this.splitterSqlExpanded.Name = "splitterSqlExpanded";
      // 
      // panelCenter
      // 
      this.panelCenter.Controls.Add(this.grdTest);
      this.panelCenter.Dock = DockStyle.Fill;
      this.panelCenter.Name = "panelCenter";
      // 
      // grdTest
      // 
      this.grdTest.Dock = DockStyle.Fill;
      this.grdTest.Name = "grdTest";
      this.grdTest.ReadOnly = true;
      // 
      // splitter1
      // 
      this.splitter1.Dock = DockStyle.Bottom;
      this.splitter1.Name = "splitter1";
      // 
      // panelBottom
      // 
      this.panelBottom.Controls.Add(this.cmdTest);
      this.panelBottom.Controls.Add(this.cmdOk);
      this.panelBottom.Controls.Add(this.cmdCancel);
      this.panelBottom.Dock = DockStyle.Bottom;
      this.panelBottom.Name = "panelBottom";
      this.panelBottom.Size = new Size(600, 32);
      // 
      // cmdTest
      // 
      this.cmdTest.Location = new Point(4, 4);
      this.cmdTest.Name = "cmdTest";
      this.cmdTest.Size = new Size(75, 23);
      this.cmdTest.Text = "Test";
      this.cmdTest.Click += new EventHandler(this.cmdTest_Click);
      // 
      // cmdOk
      // 
      this.cmdOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.cmdOk.DialogResult = DialogResult.OK;
      this.cmdOk.Location = new Point(440, 4);
      this.cmdOk.Name = "cmdOk";
      this.cmdOk.Size = new Size(75, 23);
      this.cmdOk.Text = "OK";
      // 
      // cmdCancel
      // 
      this.cmdCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.cmdCancel.DialogResult = DialogResult.Cancel;
      this.cmdCancel.Location = new Point(521, 4);
      this.cmdCancel.Name = "cmdCancel";
      this.cmdCancel.Size = new Size(75, 23);
      this.cmdCancel.Text = "Cancel";
      // 
      // fSqlCommandEdit
      // 
      this.CancelButton = this.cmdCancel;
      this.ClientSize = new Size(600, 420);
      this.Controls.Add(this.panelCenter);
      this.Controls.Add(this.splitter1);
      this.Controls.Add(this.panelBottom);
      this.Controls.Add(this.splitterSqlExpanded);
      this.Controls.Add(this.panelTop);
      this.Name = "fSqlCommandEdit";
      this.panelTop.ResumeLayout(false);
      this.panelTop.PerformLayout();
      this.panelCenter.ResumeLayout(false);
      this.panelBottom.ResumeLayout(false);
      ((ISupportInitialize)this.grdTest).EndInit();
      this.ResumeLayout(false);
    }

    /// <summary>Called after a test run filled _testDs; derived dialogs add computed columns to its table.</summary>
    protected virtual void createExtraColumns() {
      grdTest.Invalidate();
    }

    /// <summary>Runs the command on the database and shows its result.</summary>
    private void cmdTest_Click(object sender, EventArgs e) {
      try {
        _testDs = new DataSet();
        DataTable table = _testDs.Tables.Add("result");
        new cDataSetHelper(dw.whDb, _testDs).fillTableOnly(txtSql.Text, table, true);
        // Runs before binding, so any columns a derived dialog adds are already in the table when
        // the grid first reads it.
        createExtraColumns();
        grdTest.DataSource = _testDs.Tables[0];
      } catch(Exception ex) {
        // On failure the grid keeps showing the previous result, while _testDs already holds the
        // new, possibly partly filled set.
        cDwMsg.error(ex.Message, ex);
      }
    }
  }
}
