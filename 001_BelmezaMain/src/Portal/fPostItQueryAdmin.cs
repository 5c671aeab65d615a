/*
 * Edits the rows of tPortalPostItQuery for one class in a grid sorted by sequence and name, with
 * drag-and-drop reordering. start builds the form and calls init, which loads the rows before
 * format sets up the columns and the context menu. Deleting through either path first looks up
 * users in tSettings who refer to the selected queries and lets the user back out. Saving stamps
 * new and changed rows, then lets the exchange from the last import remap row ids. Import and
 * export run through cTypeExchange using the ".dwpcq" extension, and import first offers to save
 * pending edits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Belmeza.Utility;
using Belmeza.Utility.Archive;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Main.Portal
{
	public class fPostItQueryAdmin: fTableEdit
	{
		/// <summary>
		/// Set by the last import and null before one, which is why saveTableChanges calls it with
		/// ?. and skips remapping until then.
		/// </summary>
		ITranslationExchange _translationXchg;

		private const string _defaultExtension = ".dwpcq";
		private cDwMenuStrip mmStatusAdmin;
		private cDwToolStripMenuItem mmiFile;
		private cDwToolStripMenuItem mmiImport;
		private cDwToolStripMenuItem mmiExport;
		private cDwContextMenuStrip mcGrdMain;
		private cDwToolStripMenuItem mciDelete;
		private cDwToolStripMenuItem mciEditSqlSource;

		public fPostItQueryAdmin()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// recordSource must run before format and before reading the local table, since it loads
		/// the rows into _localDs. The id column is made writable, and new rows default to classId
		/// so they match the WHERE filter of the select.
		/// </summary>
		protected void init(int classId)
		{
			string sqlSelect = string.Format("SELECT * FROM tPortalPostItQuery WHERE class = {0} ORDER BY sequence, name", classId);

			recordSource(dw.whDb, sqlSelect, "name", "id", null);
			this.format();
			this.refillDatasetAfterSave = true;

			DataTable tb = this._localDs.Tables[tblName];

			tb.Columns["id"].ReadOnly = false;
			tb.Columns["class"].DefaultValue = classId;
		}

		public void format()
		{
			// The grid keeps the sequence column for drag-and-drop ordering, and the view sort
			// matches the SQL ORDER BY so order stays the same after a refill.
			this.grdMain.dndSequenceName= "sequence";
			this.grdMain.AllowDrop = true;
			this.grdMain.dataView.Sort = "sequence, name";
			this.grdMain.ContextMenuStrip = this.mcGrdMain;

			DataGridTableStyle tableStyle = this.grdMain.createTableStyle(tblName);

			this.grdMain.addBoolColumn(tableStyle, "active", rscPortalPIColumns.fPostItQueryAdmin_Main_active, 40, true, true, true);
			this.grdMain.addTextColumn(tableStyle, "name", rscPortalPIColumns.fPostItQueryAdmin_Main_name,
				100, "neu").localizationTextType = localizationTextT.TypeItem;
			this.grdMain.addTextColumn(tableStyle, "description", rscPortalPIColumns.fPostItQueryAdmin_Main_description, 200, null);
			this.grdMain.addTextColumn(tableStyle, "sequence", rscPortalPIColumns.fPostItQueryAdmin_Main_sequence, 80, 0);
			this.grdMain.addTextColumn(tableStyle, "changedBy", rscPortalPIColumns.fPostItQueryAdmin_Main_changedBy, 50, null);
			// Shows date and time but cannot be edited; saveTableChanges fills it through
			// dw.timeStamp.
			new cDwDataGridDatePickerColumn(tableStyle, this.grdMain, "changedOn",
				rscPortalPIColumns.fPostItQueryAdmin_Main_changedOn, 50, null) {dateOnly = false, readOnly = true};

			this.grdMain.TableStyles.Add(tableStyle);
			this.grdMain.autoResize = true;
			this.grdMain.columnAutoResize(true, "name");   // preset column autoresize flag
			this.grdMain.columnAutoResize(true, "description");
			this.enableFilter(null);    // sets AutoColumnFilterEnable and defines control for keyboard filtering
			this.grdMain.restoreSettings(this);
			// Pending edits are saved before translation starts.
			this.grdMain.saveBeforeTranslate += dataGrid_saveBeforeTranslate;
		} // format

		protected override void grdMain_BeforeDeleteRow(object sender, System.ComponentModel.CancelEventArgs e)
		{
			var selection = this.grdMain.getSelectedRows();

			// With nothing selected it returns without cancelling and without calling the base
			// handler.
			if (selection.Length == 0)
			{
				return;
			}

			if (this.postItQueryUsed(selection))
			{
				e.Cancel = true;
				return;
			}

			base.grdMain_BeforeDeleteRow(sender, e);
		} //  grdMain_BeforeDeleteRow

		/// <summary>
		/// Returns true only when some selected query is referenced in tSettings and the user picks
		/// Cancel on the warning. It returns false when no rows match or when the user confirms
		/// with OK. Matching rows need setting 65, vInt equal to the sqlQuery target and vString2
		/// among the selected ids. The warning lists each matching user name on its own line.
		/// </summary>
		private bool postItQueryUsed(DataRow[] queryRows)
		{
			using (var fDs = new cUntypedDs(dw.whDb, false))
			{
				string sqlSelectUsing = string.Format("SELECT userName FROM tSettings WHERE (setting = 65) and (vInt = {0}) and (vString2 IN ({1})) ORDER BY userName",
					(int) cPostIt.targetT.sqlQuery, cIdList.nameList(queryRows, "id"));
				if (fDs.ds.fillTableOnly("tSettings", sqlSelectUsing, null, CommandType.Text) > 0)
				{
					var sb = new System.Text.StringBuilder(50);
					foreach (DataRow row in fDs.ds.Tables[0].Rows)
					{
						sb.AppendFormat("\r\n{0}", row["userName"]);
					}

					if (cDwMsg.warning(rscPortalPIMessages.fPostItQueryAdmin_BeforeDeleteRow, MessageBoxButtons.OKCancel, sb.ToString()) == DialogResult.Cancel)
					{
						return true;
					}
				}

				return false;
			}
		} // postItQueryUsed

		private void dataGrid_saveBeforeTranslate(object sender, EventArgs e)
		{
			this.saveTableChanges();
		}

		protected override void saveTableChanges()
		{
			// Only Added and ModifiedCurrent rows get a timestamp; deleted rows are not touched.
			// Remapping runs after the base save so it sees the saved ids.
			foreach (var row in this._localDs.Tables[0].Select(null, null,
				DataViewRowState.Added|DataViewRowState.ModifiedCurrent))
			{
				dw.timeStamp(row);
			}
			base.saveTableChanges();
			_translationXchg?.changeRowIdsAfterSave();
		}

		protected override void runDefaultAction()
		{
			this.editSqlSource();
		}

		private void mcGrdMain_Popup(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Both items are disabled when the view holds no rows.
			bool enabled = this._viewList.Count > 0;

			this.mciDelete.Enabled= enabled;
			this.mciEditSqlSource.Enabled= enabled;
		} // mcGrdMain_Popup

		private void mciDelete_Click(object sender, EventArgs e)
		{
			this.grdMain.setCurrentRow(null);

			var selection = this.grdMain.getSelectedOrCurrentRows();

			if (selection.Length == 0)
			{
				return;
			}
			if (this.postItQueryUsed(selection))
			{
				return;
			}

			// Delete only marks the rows; they are removed from the database at the next save.
			for (int i = 0; i < selection.Length; i++)
			{
				selection[i].Delete();
			}
		} // mciDelete_Click

		private void mciEditSqlSource_Click(object sender, EventArgs e)
		{
			this.grdMain.setCurrentRow(null);
			this.editSqlSource();
		} // mciEditSqlSource_Click

		private void editSqlSource()
		{
			DataRow row = this.grdMain.currentRow;

			if (row == null)
			{
				return;
			}

			string text = row["sqlSource"].ToString();
			string newText = text;
			// The value is written back only when the editor reports success and the text really
			// changed; an empty result is stored as DBNull rather than "".
			if (fPostItSqlCommandEdit.start(this, ref newText, row["name"].ToString()) && text != newText)
			{
				row["sqlSource"] = newText.Length > 0 ? newText : Convert.DBNull;
			}
		} // editSqlSource

		private void mmiImport_Click(object sender, EventArgs e)
		{
			if (this.hasChanges())
			{
				// OK saves before importing and Cancel aborts; any other result imports without
				// saving.
				switch (cDwMsg.question(rscPortalPIMessages.fPostItQueryAdmin_SaveChanges, MessageBoxButtons.OKCancel))
				{
					case DialogResult.OK:
						this.saveTableChanges();
						break;
					case DialogResult.Cancel:
						return;
				}
			}

			using (var xchg = this.newPostItExchange())
			{
				xchg.CheckImportRights += this.PostItExchange_CheckImportRights;
				// The returned exchange is kept so that the next save can remap the ids of the
				// imported rows.
				_translationXchg = xchg.import(this._ListDs.Tables[tblName], null);
			}
		} // mmiImport_Click

		private void PostItExchange_CheckImportRights(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancels the import when cleaning the sqlSource column fails.
			if (!(sender as cTypeExchange).cleanupSqlColumns(this, new cleanupColumnInfo("tType", "sqlSource", true, false)))
			{
				e.Cancel= true;
			}
		} // PostItExchange_CheckImportRights

		private void mmiExport_Click(object sender, EventArgs e)
		{
			var selection = this.grdMain.getSelectedOrCurrentRows();

			if (selection.Length == 0)
			{
				return;
			}

			using (var xchg = this.newPostItExchange())
			{
				xchg.export(selection, null);
			}
		} // mmiExport_Click

		private cTypeExchange newPostItExchange()
		{
			return new cTypeExchange(this._db, localizationTextT.TypeItem, _defaultExtension,
				rscPortalPICaptions.fPostItQueryAdmin_itemName, false);
		} // newPostItExchange

		/// <summary>
		/// Opens the dialog for class 0 and returns true only when it closes with OK.
		/// </summary>
		public static bool start(IWin32Window owner)
		{
			using (var f = new fPostItQueryAdmin())
			{
				f.init(0);

				if (f.ShowDialog(owner) == DialogResult.OK)
				{
					return true;
				}
			}

			return false;
		} // start

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fPostItQueryAdmin));
			this.mmStatusAdmin = new Belmeza.Utility.ControlLib.cDwMenuStrip();
			this.mmiFile = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
			this.mmiImport = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
			this.mmiExport = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
			this.mcGrdMain = new Belmeza.Utility.ControlLib.cDwContextMenuStrip();
			this.mciEditSqlSource = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
			this.mciDelete = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
			this.mmStatusAdmin.SuspendLayout();
			this.SuspendLayout();
			// 
			// grdMain
			// 
			resources.ApplyResources(this.grdMain, "grdMain");
			// 
			// cmdOk
			// 
			resources.ApplyResources(this.cmdOk, "cmdOk");
			// 
			// cmdCancel
			// 
			resources.ApplyResources(this.cmdCancel, "cmdCancel");
			// 
			// grdFltrMain
			// 
			resources.ApplyResources(this.grdFltrMain, "grdFltrMain");
			// 
			// cmdAccept
			// 
			resources.ApplyResources(this.cmdAccept, "cmdAccept");
			// 
			// mmStatusAdmin
			// 
			this.mmStatusAdmin.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mmiFile});
			resources.ApplyResources(this.mmStatusAdmin, "mmStatusAdmin");
			this.mmStatusAdmin.Name = "mmStatusAdmin";
			// 
			// mmiFile
			// 
			this.mmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mmiImport,
            this.mmiExport});
			this.mmiFile.Name = "mmiFile";
			resources.ApplyResources(this.mmiFile, "mmiFile");
			// 
			// mmiImport
			// 
			this.mmiImport.Name = "mmiImport";
			resources.ApplyResources(this.mmiImport, "mmiImport");
			this.mmiImport.Click += new System.EventHandler(this.mmiImport_Click);
			// 
			// mmiExport
			// 
			this.mmiExport.Name = "mmiExport";
			resources.ApplyResources(this.mmiExport, "mmiExport");
			this.mmiExport.Click += new System.EventHandler(this.mmiExport_Click);
			// 
			// mcGrdMain
			// 
			this.mcGrdMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mciEditSqlSource,
            this.mciDelete});
			this.mcGrdMain.Opening += new System.ComponentModel.CancelEventHandler(this.mcGrdMain_Popup);
			// 
			// mciEditSqlSource
			// 
			this.mciEditSqlSource.DefaultItem = true;
			resources.ApplyResources(this.mciEditSqlSource, "mciEditSqlSource");
			this.mciEditSqlSource.Click += new System.EventHandler(this.mciEditSqlSource_Click);
			// 
			// mciDelete
			// 
			resources.ApplyResources(this.mciDelete, "mciDelete");
			this.mciDelete.Click += new System.EventHandler(this.mciDelete_Click);
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mmStatusAdmin);
			this.minimumClientSize = new System.Drawing.Size(-16, -60);
			this.Name = "fPostItQueryAdmin";
			this.saveFormPosition = true;
			this.Controls.SetChildIndex(this.statusBar, 0);
			this.Controls.SetChildIndex(this.grdMain, 0);
			this.Controls.SetChildIndex(this.cmdOk, 0);
			this.Controls.SetChildIndex(this.cmdCancel, 0);
			this.Controls.SetChildIndex(this.cmdAccept, 0);
			this.Controls.SetChildIndex(this.grdFltrMain, 0);
			this.Controls.SetChildIndex(this.mmStatusAdmin, 0);
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
			this.mmStatusAdmin.ResumeLayout(false);
			this.mmStatusAdmin.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	} // fPostItQueryAdmin
} // Belmeza.Main.Portal
