/*
 * Edits the portal program rows of one program type (Template, Application or Internal), held in a
 * cPortalProgramDs that is filled by parent id and shown in a grid whose columns depend on that
 * type. Rows can also be added in other ways: by copying chosen rows through a selection dialog
 * from templates, from users or from a picked pmId; by turning a file-creation rule into a row;
 * or, through start, by reading files and shortcuts through the shell. While the table's
 * ColumnChanged handler is attached, an edit to a path or seed file trims the value and may fill
 * in the icon and the name. The _ignoreColumnChanges flag, and detaching the handler, keep row
 * writes made by the code itself from re-entering that handler. start builds the form, adds any
 * passed files, shows it modally and raises refreshDisplay when data changed outside admin mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.IO;

using Belmeza.Project;
using Belmeza.Utility;
using Belmeza.Utility.ControlLib;
using Belmeza.Utility.Basics;
using Microsoft.WindowsAPICodePack.Shell;

namespace Belmeza.Main.Portal
{
    public class fProgramSetup : fTableEdit
    {
        private cDwTextBox txtDescription;
        private cDwPictureBox picIcon;
        private cDwButton cmdCopyTemplate;
        private cDwButton cmdCopyFromUser;
        private cDwButton cmdCreateFromFileRule;
        private cDwButton cmdCopyFromPM;
        private cDwContextMenu mcGrdMain;
        private cDwMenuItem mciDelete;
        private cDwButton cmdSelectFunction;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fProgramSetup));
            this.txtDescription = new Belmeza.Utility.ControlLib.cDwTextBox();
            this.picIcon = new Belmeza.Utility.ControlLib.cDwPictureBox();
            this.cmdCopyTemplate = new Belmeza.Utility.ControlLib.cDwButton();
            this.cmdCopyFromUser = new Belmeza.Utility.ControlLib.cDwButton();
            this.cmdCreateFromFileRule = new Belmeza.Utility.ControlLib.cDwButton();
            this.cmdCopyFromPM = new Belmeza.Utility.ControlLib.cDwButton();
            this.mcGrdMain = new Belmeza.Utility.ControlLib.cDwContextMenu();
            this.mciDelete = new Belmeza.Utility.ControlLib.cDwMenuItem();
            this.cmdSelectFunction = new Belmeza.Utility.ControlLib.cDwButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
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
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.defaultText = null;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.tabMultiLine = true;
            this.toolTip1.SetToolTip(this.txtDescription, resources.GetString("txtDescription.ToolTip"));
            // 
            // picIcon
            // 
            resources.ApplyResources(this.picIcon, "picIcon");
            this.picIcon.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picIcon.Name = "picIcon";
            this.picIcon.readOnly = false;
            this.picIcon.TabStop = false;
            this.toolTip1.SetToolTip(this.picIcon, resources.GetString("picIcon.ToolTip"));
            // 
            // cmdCopyTemplate
            // 
            resources.ApplyResources(this.cmdCopyTemplate, "cmdCopyTemplate");
            this.cmdCopyTemplate.Name = "cmdCopyTemplate";
            this.toolTip1.SetToolTip(this.cmdCopyTemplate, resources.GetString("cmdCopyTemplate.ToolTip"));
            this.cmdCopyTemplate.Click += new System.EventHandler(this.cmdCopyTemplate_Click);
            // 
            // cmdCopyFromUser
            // 
            resources.ApplyResources(this.cmdCopyFromUser, "cmdCopyFromUser");
            this.cmdCopyFromUser.Name = "cmdCopyFromUser";
            this.toolTip1.SetToolTip(this.cmdCopyFromUser, resources.GetString("cmdCopyFromUser.ToolTip"));
            this.cmdCopyFromUser.Click += new System.EventHandler(this.cmdCopyFromUser_Click);
            // 
            // cmdCreateFromFileRule
            // 
            resources.ApplyResources(this.cmdCreateFromFileRule, "cmdCreateFromFileRule");
            this.cmdCreateFromFileRule.Name = "cmdCreateFromFileRule";
            this.toolTip1.SetToolTip(this.cmdCreateFromFileRule, resources.GetString("cmdCreateFromFileRule.ToolTip"));
            this.cmdCreateFromFileRule.Click += new System.EventHandler(this.cmdCreateFromFileRule_Click);
            // 
            // cmdCopyFromPM
            // 
            resources.ApplyResources(this.cmdCopyFromPM, "cmdCopyFromPM");
            this.cmdCopyFromPM.Name = "cmdCopyFromPM";
            this.toolTip1.SetToolTip(this.cmdCopyFromPM, resources.GetString("cmdCopyFromPM.ToolTip"));
            this.cmdCopyFromPM.Click += new System.EventHandler(this.cmdCopyFromPM_Click);
            // 
            // mcGrdMain
            // 
            this.mcGrdMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mciDelete});
            this.mcGrdMain.vParam = null;
            // 
            // mciDelete
            // 
            this.mciDelete.Index = 0;
            resources.ApplyResources(this.mciDelete, "mciDelete");
            this.mciDelete.Click += new System.EventHandler(this.mciDelete_Click);
            // 
            // cmdSelectFunction
            // 
            resources.ApplyResources(this.cmdSelectFunction, "cmdSelectFunction");
            this.cmdSelectFunction.Name = "cmdSelectFunction";
            this.toolTip1.SetToolTip(this.cmdSelectFunction, resources.GetString("cmdSelectFunction.ToolTip"));
            this.cmdSelectFunction.Click += new System.EventHandler(this.cmdSelectFunction_Click);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdSelectFunction);
            this.Controls.Add(this.cmdCopyFromPM);
            this.Controls.Add(this.cmdCreateFromFileRule);
            this.Controls.Add(this.cmdCopyFromUser);
            this.Controls.Add(this.cmdCopyTemplate);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.picIcon);
            this.Name = "fProgramSetup";
            this.saveFormPosition = true;
            this.Controls.SetChildIndex(this.statusBar, 0);
            this.Controls.SetChildIndex(this.grdFltrMain, 0);
            this.Controls.SetChildIndex(this.picIcon, 0);
            this.Controls.SetChildIndex(this.txtDescription, 0);
            this.Controls.SetChildIndex(this.cmdCopyTemplate, 0);
            this.Controls.SetChildIndex(this.grdMain, 0);
            this.Controls.SetChildIndex(this.cmdOk, 0);
            this.Controls.SetChildIndex(this.cmdCancel, 0);
            this.Controls.SetChildIndex(this.cmdAccept, 0);
            this.Controls.SetChildIndex(this.cmdCopyFromUser, 0);
            this.Controls.SetChildIndex(this.cmdCreateFromFileRule, 0);
            this.Controls.SetChildIndex(this.cmdCopyFromPM, 0);
            this.Controls.SetChildIndex(this.cmdSelectFunction, 0);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Raised only by start, after a non-admin session that modified data, with the form as
        /// sender; being static, its handlers stay attached across every form instance.
        /// </summary>
        internal static event EventHandler refreshDisplay;

        /// <summary>
        /// Fixed per form; it picks the help topic, caption, visible buttons and grid columns, and
        /// the programType that the copy queries look for.
        /// </summary>
        private readonly cPortalProgramDs.programT _programType;
        /// <summary>
        /// Built once in the constructor, filled for the parent id and also handed to the base
        /// class as _ListDs.
        /// </summary>
        private readonly cPortalProgramDs _portalProgramDs;
        /// <summary>
        /// Set while this code writes row values itself, so tPortalProgram_ColumnChanged returns at
        /// once; each writer clears it again in a finally block.
        /// </summary>
        private bool _ignoreColumnChanges = false;

        /// <summary>
        /// Only builds the controls; the real constructor chains to it so every control exists
        /// before it is configured.
        /// </summary>
        private fProgramSetup()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// A pmId of -1 means no parent: copy-from-user then shows only in admin mode, the
        /// select-function button stays hidden, and the data set receives true as its last
        /// argument.
        /// </summary>
        private fProgramSetup(cPortalProgramDs.programT programType, bool adminMode, int pmId)
            : this()
        {
            _programType = programType;
            // Name is fProgramSetup after InitializeComponent, so a Template form in admin mode
            // gets the topic fProgramSetup_Template_admin.
            _helpTopic = base.Name + "_" + _programType.ToString();
            if (adminMode)
            {
                _helpTopic += "_admin";
            }
            try
            {
                this.Text = String.Format("{0} {1} {2}", rscCaptions.fProgramSetup_Constructor1,
                    (adminMode ? rscCaptions.fProgramSetup_Constructor2 : ""),
                    (_programType == cPortalProgramDs.programT.Template
                        ? rscCaptions.fProgramSetup_Constructor3 :
                        rscCaptions.fProgramSetup_Constructor4));
                cmdCopyTemplate.Visible = !adminMode;
                // Copy-from-user needs admin mode or a parent id, and never shows for Internal
                // programs.
                cmdCopyFromUser.Visible = (adminMode || pmId != -1) && programType != cPortalProgramDs.programT.Internal;
                // Copy-from-parent also needs the site license check to pass.
                cmdCopyFromPM.Visible = _programType != cPortalProgramDs.programT.Internal &&
                                        dw.userRights().checkSiteLic(licenseT.PortalProgramCreateByPm);
                // Only templates can be built from a file rule; the rule fills seed file, file
                // pattern and target dir, which only the template grid shows.
                cmdCreateFromFileRule.Visible = (programType == cPortalProgramDs.programT.Template);
                if (programType == cPortalProgramDs.programT.Application && pmId != -1)
                {
                    // Takes the file-rule button's spot, which is free because that button is
                    // hidden for every type but Template.
                    cmdSelectFunction.Location = cmdCreateFromFileRule.Location;
                    cmdSelectFunction.Visible = true;
                }
                // Deleting is hidden only for Internal programs in admin mode, the same case in
                // which format forbids deletes in the view.
                mciDelete.Visible = !adminMode || programType != cPortalProgramDs.programT.Internal;
                _portalProgramDs = new cPortalProgramDs(dw.whDb, false, _programType, adminMode, true, pmId == -1);
                _portalProgramDs.fillByParent(pmId);
                _ListDs = _portalProgramDs;
                // Attached only when every step above succeeded; if construction throws, the
                // warning is shown and the handler stays off.
                enableColumnEvents(true);
            }
            catch (Exception ex)
            {
                cDwMsg.warning(rscMessages.fProgramSetup_Constructor1, ex);
            }
            // Runs outside the try, even after a warning; it reads _portalProgramDs, so it needs
            // that field to be set.
            format(adminMode);
        }

        /// <summary>
        /// Attaches or detaches tPortalProgram_ColumnChanged; calls must alternate, since attaching
        /// twice would run the handler twice for each change.
        /// </summary>
        private void enableColumnEvents(bool ena)
        {
            if (ena)
            {
                _portalProgramDs.tPortalProgram.ColumnChanged += tPortalProgram_ColumnChanged;
            }
            else
            {
                _portalProgramDs.tPortalProgram.ColumnChanged -= tPortalProgram_ColumnChanged;
            }
        }

        /// <summary>
        /// Binds the grid to a new DataView over the program table, sorted by sequence, and builds
        /// the columns for the current type. Internal rows show a read-only application id, while
        /// the other types show path and command line. Templates add target dir, file pattern,
        /// overwrite, seed file and activation columns. Description and icon are edited in outside
        /// controls that are bound to the same rows.
        /// </summary>
        public void format(bool adminMode)
        {
            var tPortalProgramT = _portalProgramDs.tPortalProgram;
            _viewList = new DataView(tPortalProgramT);
            grdMain.DataSource = _viewList;
            if (_programType == cPortalProgramDs.programT.Internal)
            {
                // Users cannot add Internal programs; in admin mode they cannot delete them
                // either.
                _viewList.AllowNew = false;
                if (adminMode)
                {
                    _viewList.AllowDelete = false;
                }
            }
            _viewList.Sort = tPortalProgramT.sequenceColumn.ColumnName;
            // The grid's drag-and-drop works on the same sequence column that the view sorts by.
            grdMain.dndSequenceColumn = tPortalProgramT.sequenceColumn;

            DataGridTableStyle ts = grdMain.createTableStyle(tPortalProgramT);
            grdMain.addTextColumn(ts, tPortalProgramT.sequenceColumn, rscGridColumns.fProgramSetup_Main_sequence, 60);
            grdMain.addBoolColumn(ts, tPortalProgramT.activeColumn, rscGridColumns.fProgramSetup_Main_active, 60, null, true, false);
            grdMain.addTextColumn(ts, tPortalProgramT.nameColumn, rscGridColumns.fProgramSetup_Main_name, 80).localizationTextType = localizationTextT.All_vUserPortalProgram;
            grdMain.addTextColumn(ts, tPortalProgramT.toolTipColumn, rscGridColumns.fProgramSetup_Main_tooltip, 100).localizationTextType = localizationTextT.All_vUserPortalProgram;
            if (_programType != cPortalProgramDs.programT.Internal)
            {
                grdMain.addTextColumn(ts, tPortalProgramT.pathColumn, rscGridColumns.fProgramSetup_Main_path, 120);
                grdMain.addTextColumn(ts, tPortalProgramT.commandLineColumn, rscGridColumns.fProgramSetup_Main_commandLine, 100);
                if (_programType == cPortalProgramDs.programT.Template)
                {
                    grdMain.addTextColumn(ts, tPortalProgramT.targetDirColumn, rscGridColumns.fProgramSetup_Main_targetDir, 100);
                    grdMain.addTextColumn(ts, tPortalProgramT.filePatternColumn, rscGridColumns.fProgramSetup_Main_filePattern, 100);
                    grdMain.addBoolColumn(ts, tPortalProgramT.confirmFileNameColumn, rscGridColumns.fProgramSetup_Main_confirmFileName, 60, null, true, false);
                    grdMain.addBoolColumn(ts, tPortalProgramT.allowOverwriteColumn, rscGridColumns.fProgramSetup_Main_allowOverwrite,
                        60, false, true, false);
                    var tPortalProgramSeedFileCol = new cDwDataGridHyperlinkColumn(ts, grdMain, tPortalProgramT.seedFileColumn,
                        rscGridColumns.fProgramSetup_Main_seedFile, 100);
                    tPortalProgramSeedFileCol.defaultExtension = "";
                    // The seed file dialog asks getSelectFileParams for its defaults, which are
                    // taken from the current row.
                    tPortalProgramSeedFileCol.GetSelectFileParams = getSelectFileParams;
                    tPortalProgramSeedFileCol.showAllFiles = true;
                    tPortalProgramSeedFileCol.allowPattern = true;
                    tPortalProgramSeedFileCol.useBlackList = false;
                    grdMain.addBoolColumn(ts, tPortalProgramT.projectActivationRequiredColumn, rscGridColumns.fProgramSetup_Main_projectActivationRequired,
                        60, true, true, false);
                }
                grdMain.addBoolColumn(ts, tPortalProgramT.centerPanelOnlyColumn, rscGridColumns.fProgramSetup_Main_centerPanelOnly,
                    60, false, true, false);
            }
            else
            {
                // The application id is shown but cannot be edited.
                grdMain.addTextColumn(ts, tPortalProgramT.applicationIdColumn, rscGridColumns.fProgramSetup_Main_applicationId, 10).readOnly = true;
            }
            grdMain.TableStyles.Add(ts);
            grdMain.autoResize = true;
            grdMain.columnAutoResize(true, tPortalProgramT.nameColumn);
            grdMain.columnAutoResize(true, tPortalProgramT.pathColumn);
            grdMain.columnAutoResize(true, tPortalProgramT.toolTipColumn);

            // Description is edited in txtDescription, bound to the grid's current row and limited
            // to 255 characters.
            grdMain.bindExternalDwTextBox(txtDescription, tPortalProgramT.descriptionColumn, validationT.Textarea, 255);
            picIcon.AddBindingExtendedImage(_viewList, tPortalProgramT.iconColumn);
            picIcon.bestSize = new Size(32, 32);
            // Once the picture box validates, the grid is forced to push its data, so a changed
            // icon reaches the row.
            picIcon.Validated += grdMain.forceUpdateData;
            // The icon is registered as an outside column because it has no grid column of its
            // own.
            grdMain.addExternalColumn(tPortalProgramT.iconColumn.ColumnName);
            grdMain.ContextMenu = mcGrdMain;
            enableFilter(null);
            // Settings are restored under the type name, so each program type keeps its own grid
            // layout.
            grdMain.restoreSettings(this, _programType.ToString());
        }

        /// <summary>
        /// Fills the seed dialog defaults from the current row. The seed file, after
        /// replaceAttribs, is split into directory and file name. The extension comes from the last
        /// dot of the file pattern, so a pattern of report*.xlsx gives .xlsx and a filter of "Name
        /// (*.xlsx)|*.xlsx". Unset values stay null. Errors in the path calls are swallowed and
        /// keep what was set so far, and the method always returns true.
        /// </summary>
        private bool getSelectFileParams(out string caption, out string defaultDirectory, out string defaultFile,
                                            out string defaultExt, out string[] pattern)
        {
            caption = rscCaptions.fProgramSetup_selectSeed2;
            defaultDirectory = null;
            defaultFile = null;
            defaultExt = null;
            pattern = null;
            var row = (SchemaPortalProgram.tPortalProgramRow)grdMain.currentRow;
            if (row != null)
            {
                if (!row.IsseedFileNull())
                {
                    defaultDirectory = row.seedFile.replaceAttribs(true, false);
                }
                try
                {
                    if (defaultDirectory != null)
                    {
                        defaultFile = Path.GetFileName(defaultDirectory);
                        defaultDirectory = Path.GetDirectoryName(defaultDirectory);
                    }
                    if (!row.IsfilePatternNull())
                    {
                        var filePattern = row.filePattern.replaceAttribs(true, false);
                        var idx = filePattern.LastIndexOf('.');
                        if (idx >= 0)
                        {
                            defaultExt = filePattern.Substring(idx);
                        }
                    }
                    if (defaultExt != null)
                    {
                        // The filter label is the row name or, when the name is null, a caption
                        // formatted with the extension.
                        pattern = new string[]{String.Format("{0} (*{1})|*{1}", row.IsnameNull() ?
                                            String.Format(rscCaptions.fProgramSetup_selectSeed1, defaultExt) : row.name,
                                        defaultExt)};
                    }
                }
                catch
                {
                }
            }
            return true;
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Detaches the column handler before the base closing logic runs, so changes made
            // while closing do not trigger it.
            enableColumnEvents(false);
            base.OnClosing(e);
        }

        protected override void saveTableChanges()
        {
            _portalProgramDs.save(this);
        }

        private void cmdCopyTemplate_Click(object sender, EventArgs e)
        {
            copyTemplate(copySourceT.FromTemplate, _programType);
        }

        private void cmdSelectFunction_Click(object sender, EventArgs e)
        {
            // Select-function copies Internal programs into this list, not rows of the form's own
            // type.
            copyTemplate(copySourceT.FromTemplate, cPortalProgramDs.programT.Internal);
        }

        private void cmdCopyFromUser_Click(object sender, EventArgs e)
        {
            copyTemplate(copySourceT.FromUser, _programType);
        }

        private void cmdCopyFromPM_Click(object sender, EventArgs e)
        {
            copyTemplate(copySourceT.FromPM, _programType);
        }

        /// <summary>
        /// Lets the user pick one or more file-creation rules that have no project and are marked
        /// for creation; the selected ids go to fSelectCreateFileRuleId_ItemSelected, which builds
        /// the rows.
        /// </summary>
        private void cmdCreateFromFileRule_Click(object sender, EventArgs e)
        {
            try
            {
                using (var selectIdForm = new fSelectId(dw.whDb, "tProjectCreateFileRule", "id", "name",
                    new[] { "ext", "path", "seed" },
                    new[] { rscCaptions.fProgramSetup_cmdCreateFromFileRuleClick1, rscCaptions.fProgramSetup_cmdCreateFromFileRuleClick2, rscCaptions.fProgramSetup_cmdCreateFromFileRuleClick3 },
                    null, "(projectId is null) and (forCreate = 1)", -1, false))
                {
                    selectIdForm.ItemSelected += fSelectCreateFileRuleId_ItemSelected;
                    selectIdForm.allowMultiSelect = true;
                    selectIdForm.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                cDwMsg.error(rscMessages.fProgramSetup_cmdCreateFromFileRuleClick1, ex);
            }
        }

        /// <summary>
        /// Builds a query for active rows of the given type and opens a multi-select dialog over
        /// it; the selection handler then copies each chosen row. FromTemplate keeps rows with
        /// neither user nor parent, FromUser keeps rows with a user and adds a user column to the
        /// dialog, and FromPM keeps rows of a parent the user picks.
        /// </summary>
        private void copyTemplate(copySourceT copySource, cPortalProgramDs.programT programType)
        {
            try
            {
                var extraColCollection = new fSelectIdBase.cExtraColumnCollection();
                var sql = new StringBuilder();
                // The text ends in AND, so every case must append exactly one condition before
                // ORDER BY; the switch covers all three enum values.
                sql.AppendFormat("SELECT id, name, userName, description FROM tPortalProgram " +
                            "WHERE (active = 1) AND (programType = {0}) AND ",
                            ((int)programType).ToString());
                switch (copySource)
                {
                    case copySourceT.FromTemplate:
                        sql.Append("(userName is null) AND (pmId is null)");
                        break;
                    case copySourceT.FromUser:
                        sql.Append("(userName is not null) ");
                        extraColCollection.add("userName", rscCaptions.fProgramSetup_copyTemplate1, false);
                        break;
                    case copySourceT.FromPM:
                        var selectedPmId = cSwitchPanel.SelectPMId.Invoke(this, -1);
                        // If the parent pick is cancelled, which returns -1, the method ends
                        // without opening the dialog.
                        if (selectedPmId == -1) { return; }
                        sql.AppendFormat("(pmId = {0}) ", selectedPmId);
                        break;
                }
                // Rows are grouped by user, then ordered by sequence.
                sql.Append("ORDER BY userName, sequence ");
                using (var selectIdForm = new fSelectId(dw.whDb, sql.ToString(), null, CommandType.Text,
                    "tPortalProgram", "id", "name", extraColCollection, "description", -1, false))
                {
                    selectIdForm.ItemSelected += fmSelectId_ItemSelected;
                    selectIdForm.allowMultiSelect = true;
                    selectIdForm.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                cDwMsg.warning(rscMessages.fProgramSetup_copyTemplate1, ex);
            }
        }

        /// <summary>
        /// Copies the selected row through copySeedRow with the column handler muted, so copied
        /// paths do not prompt for icons or overwrite names.
        /// </summary>
        private void fmSelectId_ItemSelected(object sender, selectionEventArgs e)
        {
            try
            {
                _ignoreColumnChanges = true;
                _portalProgramDs.copySeedRow(e.selectedId);
            }
            catch (Exception ex)
            {
                cDwMsg.warning(rscMessages.fProgramSetup_fmSelectId_ItemSelected1, ex);
            }
            finally
            {
                _ignoreColumnChanges = false;
            }
        }

        /// <summary>
        /// Builds one new template row from the selected rule. Name, seed, pattern and overwrite
        /// flag are copied, openCmd is split into path and arguments, and the first usable entry of
        /// the rule's path list becomes the target dir. The handler is muted for these writes, and
        /// the grid then moves to the new row.
        /// </summary>
        private void fSelectCreateFileRuleId_ItemSelected(object sender, selectionEventArgs e)
        {
            try
            {
                _ignoreColumnChanges = true;
                using (var createFileDs = new cCreateFileDs(dw.whDb))
                {
                    createFileDs.fill(e.selectedId);
                    if (createFileDs.tProjectCreateFileRule.Count > 0)
                    {
                        var row = createFileDs.tProjectCreateFileRule[0];
                        var newRow = _portalProgramDs.tPortalProgram.NewtPortalProgramRow();
                        newRow[_portalProgramDs.tPortalProgram.nameColumn] = row[createFileDs.tProjectCreateFileRule.nameColumn];
                        newRow[_portalProgramDs.tPortalProgram.seedFileColumn] = row[createFileDs.tProjectCreateFileRule.seedColumn];
                        newRow[_portalProgramDs.tPortalProgram.filePatternColumn] = row[createFileDs.tProjectCreateFileRule.filePatternColumn];
                        newRow[_portalProgramDs.tPortalProgram.allowOverwriteColumn] = row[createFileDs.tProjectCreateFileRule.allowOverwriteColumn];
                        // Splits at the first space-type separator outside double quotes: what
                        // comes before it is the program path, with blanks and quotes trimmed, and
                        // the rest is the command line. For "C:\Tools\app.exe" /open this gives
                        // path C:\Tools\app.exe and command line /open. With no such separator,
                        // the whole string is the path.
                        if (!row.IsopenCmdNull())
                        {
                            var openCmd = row.openCmd;
                            var quote = false;
                            var j = openCmd.Length;
                            for (int i = 0; i < openCmd.Length; i++)
                            {
                                if (openCmd[i] == '"')
                                {
                                    quote = !quote;
                                }
                                else if (!quote && Char.IsSeparator(openCmd, i) && j == openCmd.Length)
                                {
                                    j = i;
                                    break;
                                }
                            }
                            newRow.path = openCmd.Substring(0, j).Trim(' ', '\t', '"');
                            if (j < openCmd.Length)
                            {
                                newRow.commandLine = openCmd.Substring(j, openCmd.Length - j).Trim();
                            }
                        }
                        // Takes the first entry of the semicolon list (quotes respected) that
                        // starts with .\, <$ or \\, or has a drive letter, and has no wildcard.
                        // For *.tmp;C:\Out the first entry is skipped for its star and C:\Out
                        // becomes targetDir.
                        if (!row.IspathNull())
                        {
                            var paths = dw.splitString(row.path, ';', '"');
                            for (int i = 0; i < paths.Length; i++)
                            {
                                if ((paths[i].StartsWith(@".\") || paths[i].StartsWith("<$") || paths[i].StartsWith(@"\\") || 
                                    (paths[i].Length > 1 && paths[i][1] == ':')) && 
                                    (paths[i].IndexOf('*') < 0))
                                {
                                    newRow.targetDir = paths[i].Trim();
                                    break;
                                }
                            }
                        }
                        _portalProgramDs.tPortalProgram.AddtPortalProgramRow(newRow);
                        // Selects the new row in the grid, found by its id.
                        grdMain.setCurrentRowById(newRow.id, "id");
                    }
                }
            }
            catch (Exception ex)
            {
                cDwMsg.warning(rscMessages.fProgramSetup_fSelectCreateFileRuleId_ItemSelected1, ex);
            }
            finally
            {
                _ignoreColumnChanges = false;
            }
        }

        /// <summary>
        /// Handles edits: it trims blanks and quotes from seed file, path, file pattern and target
        /// dir. For seed file or path it then derives an icon and, when the name is empty, a name.
        /// The flag stops re-entry, because trimFileName and the name fill write back into the same
        /// row.
        /// </summary>
        private void tPortalProgram_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (_ignoreColumnChanges) { return; }
            try
            {
                _ignoreColumnChanges = true;
                var isLink = false;
                var programRow = (SchemaPortalProgram.tPortalProgramRow)e.Row;
                string trimFileName(DataColumn colFileName)
                {
                    // A null cell reads as an empty string and is left untouched; a value is
                    // written back only when trimming changed it, so "C:\a b.exe" becomes C:\a
                    // b.exe.
                    var oldVal = programRow[colFileName].ToString();
                    var newVal = oldVal.Trim(' ', '"');
                    if (newVal == oldVal)
                    {
                        return oldVal;
                    }
                    programRow[colFileName] = newVal;
                    return newVal;
                }
                var fileName = "";
                if (e.Column.Equals(_portalProgramDs.tPortalProgram.seedFileColumn))
                {
                    fileName = trimFileName(e.Column);
                }
                else if (e.Column.Equals(_portalProgramDs.tPortalProgram.pathColumn))
                {
                    fileName = trimFileName(e.Column);
                    isLink = true; // Setting for path indicates a link
                }
                else if (e.Column.Equals(_portalProgramDs.tPortalProgram.filePatternColumn) || 
                         e.Column.Equals(_portalProgramDs.tPortalProgram.targetDirColumn))
                {
                    // Pattern and target dir are only trimmed; fileName stays empty, so nothing
                    // below runs for them.
                    trimFileName(e.Column);
                }
                if (fileName != "")
                {
                    string ext = null;
                    var origExt = "";
                    // For a seed file the icon and name come from the extension, and a trailing
                    // .lnk is set aside first. For report.xlsx.lnk, ext becomes .xlsx and the icon
                    // lookup receives .xlsx.lnk.
                    if (!isLink)
                    {
                        if (fileName.ToLower().EndsWith(".lnk"))
                        {
                            fileName = fileName.Substring(0, fileName.Length - 4);
                            origExt = ".lnk";
                        }
                        try
                        {
                            ext = Path.GetExtension(fileName);
                        }
                        catch
                        {
                            // If GetExtension throws, the text after the last dot is used instead,
                            // unless that dot is the first character or a directory separator
                            // follows it.
                            var pos = fileName.LastIndexOf('.');
                            if (pos > 0 && fileName.IndexOf(Path.DirectorySeparatorChar, pos) < 0)
                            {
                                ext = fileName.Substring(pos);
                            }
                        }
                    }
                    // A row without an icon gets one without asking; an existing icon is replaced
                    // only when the user answers Yes.
                    if (programRow.IsiconNull() || cDwMsg.question(rscMessages.fProgramSetup_pathCellBtnClicked1, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        Icon icon = null;
                        if (isLink)
                        {
                            icon = cIconExtractor.ExtractIconForFile(fileName, true);
                        }
                        else if (ext != null)
                        {
                            icon = cIconExtractor.ExtractIconForExtension(ext + origExt, true);
                        }
                        if (icon != null)
                        {
                            using (Bitmap bmp = icon.ToBitmap())
                            {
                                // The icon goes through picIcon, which is bound to the current
                                // row's icon column, not straight into programRow.
                                picIcon.setExtendedImage(bmp, true);
                            }
                            icon.Dispose();
                        }
                    }
                    // The name is filled only when empty: a path gives its file name without
                    // extension, and a seed file gives the type text for its extension; either is
                    // cut to 255 characters.
                    if (programRow.IsnameNull())
                    {
                        var description = "";
                        if (isLink)
                        {
                            description = Path.GetFileNameWithoutExtension(fileName);
                        }
                        else if (ext != null)
                        {
                            description = cIconExtractor.ExtractTypeForExtension(ext);
                        }
                        programRow.name = dw.cutString(description, 255);
                    }
                }
            }
            catch
            {
                cDwMsg.warning(rscMessages.fProgramSetup_tPortalProgram_ColumnChanged1);
            }
            finally
            {
                _ignoreColumnChanges = false;
            }
        }

        private void mciDelete_Click(object sender, EventArgs e)
        {
            grdMain.setCurrentRow(null);
            var rows = grdMain.getSelectedOrCurrentRows();
            // With nothing selected there is no prompt; the prompt shows the row count.
            if (rows.Length == 0) { return; }
            if (cDwMsg.warning(rscMessages.fProgramSetup_mciDeleteClick1, MessageBoxButtons.OKCancel, rows.Length) == DialogResult.OK)
            {
                for (int i = 0; i < rows.Length; i++)
                {
                    // Delete marks stored rows as deleted for the next save; rows added in this
                    // session are removed at once.
                    rows[i].Delete();
                }
            }
        }

        /// <summary>
        /// Adds one active row for each file that exists and skips missing ones. A shell link
        /// supplies its display name, its comments as description and tooltip, its target path and
        /// its arguments; any other file supplies its display name and its own path. Column events
        /// stay off throughout, so these writes skip the icon and name logic, and they are turned
        /// back on even if a file fails.
        /// </summary>
        private void createLinksFromFiles(string[] linkFiles)
        {
            enableColumnEvents(false);
            try
            {
                foreach (var file in linkFiles)
                {
                    var fi = new FileInfo(file);
                    if (fi.Exists)
                    {
                        var shellObj = ShellObject.FromParsingName(file);
                        try
                        {
                            SchemaPortalProgram.tPortalProgramRow programRow;
                            // Shrinks a thumbnail wider than 32 pixels to 32 by 32, stores it in
                            // the row as PNG bytes and disposes the bitmap; a 48 pixel thumbnail
                            // is resized, a 16 pixel one is kept. programRow must be assigned
                            // before this is called, and both branches do so.
                            void setIcon(Bitmap bmp)
                            {
                                if (bmp.Width > 32)
                                {
                                    using (Bitmap original = bmp) bmp = new Bitmap(original, 32, 32);
                                }
                                programRow.icon = cImage.byteArrayFromBitmap(bmp, System.Drawing.Imaging.ImageFormat.Png);
                                bmp.Dispose();
                            }
                            if (shellObj.IsLink)
                            {
                                var shellLink = (ShellLink)shellObj;
                                programRow = _portalProgramDs.tPortalProgram.NewtPortalProgramRow();
                                cDb.setStringValue(programRow, _portalProgramDs.tPortalProgram.nameColumn,
                                    shellLink.GetDisplayName(DisplayNameType.Default));
                                cDb.setStringValue(programRow, _portalProgramDs.tPortalProgram.descriptionColumn,
                                    shellLink.Comments);
                                cDb.setStringValue(programRow, _portalProgramDs.tPortalProgram.toolTipColumn,
                                    shellLink.Comments);
                                setIcon(shellLink.Thumbnail.SmallBitmap);
                                // The target shell object is disposed at the end of this branch,
                                // after its parsing name has been read.
                                using var targetShellObj = shellLink.TargetShellObject;
                                programRow.path = targetShellObj.ParsingName;
                                cDb.setStringValue(programRow, _portalProgramDs.tPortalProgram.commandLineColumn,
                                    shellLink.Arguments);
                                programRow.active = true;
                                _portalProgramDs.tPortalProgram.AddtPortalProgramRow(programRow);
                            }
                            else
                            {
                                programRow = _portalProgramDs.tPortalProgram.NewtPortalProgramRow();
                                cDb.setStringValue(programRow, _portalProgramDs.tPortalProgram.nameColumn,
                                    shellObj.GetDisplayName(DisplayNameType.Default));
                                setIcon(shellObj.Thumbnail.SmallBitmap);
                                programRow.path = shellObj.ParsingName;
                                programRow.active = true;
                                _portalProgramDs.tPortalProgram.AddtPortalProgramRow(programRow);
                            }
                        }
                        finally
                        {
                            shellObj?.Dispose();
                        }
                    }
                }
            }
            finally { enableColumnEvents(true); }
        }

        #region Class interface

        /// <summary>
        /// Source of the rows to copy; copyTemplate has a query branch for each value.
        /// </summary>
        private enum copySourceT
        {
            FromUser, FromTemplate, FromPM
        };

        /// <summary>
        /// Opens the dialog modally for owner; a pmId of -1 means no parent. Any linkFiles are
        /// turned into rows before the dialog shows. refreshDisplay fires only outside admin mode,
        /// and only when _dataModified is set.
        /// </summary>
        public static void start(IWin32Window owner, cPortalProgramDs.programT programType, bool adminMode,
                                    int pmId, string[] linkFiles = null)
        {
            using (var startForm = new fProgramSetup(programType, adminMode, pmId))
            {
                if (linkFiles != null)
                {
                    startForm.createLinksFromFiles(linkFiles);
                }
                startForm.ShowDialog(owner);
                if (!adminMode && startForm._dataModified)
                {
                    refreshDisplay?.Invoke(startForm, new EventArgs());
                }
            }
        }

        #endregion
    }
}
