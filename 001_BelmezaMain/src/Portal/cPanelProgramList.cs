/*
 * Lists the active portal programs that belong to one parent id, with their icons, and launches
 * the selected one on double-click. init creates the cPortalProgramDs and sets up the columns, so
 * it must run before fill, requery or clear. fill stores the parent id and calls requery, which
 * loads the rows, builds the list items and then empties the dataset. A double-click reloads the
 * single program by id before starting it. The context menu and file drops open fProgramSetup and
 * then refresh the list, except for the seed variants.
 */
namespace Belmeza.Main.Portal
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using System.IO;
    
    using Belmeza.Utility;
    using Belmeza.Utility.ControlLib;
    using Belmeza.Utility.Basics;
    using Belmeza.Database;

    using Belmeza.PM;

    /// <summary>
    /// <name>Belmeza.Main.Portal.cPanelProgramList</name>
    /// </summary>
    /// <seealso name="Belmeza.Utility.ControlLib.cDwPanelExternal"/>
    public partial class cPanelProgramList : Belmeza.Utility.ControlLib.cDwPanelExternal
    {
        /// <summary>
        /// Scratch buffer that exists only after init; requery and the double-click handler each
        /// refill it and clear it afterwards, so between operations it holds no rows.
        /// </summary>
        private cPortalProgramDs _portalProgramDs;
        private Belmeza.Utility.ControlLib.cDwListView lstProgram;
        private Belmeza.Utility.ControlLib.cDwContextMenu mcPanelProgram;
        private System.Windows.Forms.MenuItem mciSetupApplication;
        private System.Windows.Forms.MenuItem mciSetup;
        private System.Windows.Forms.MenuItem mciSetupSeed;
        private System.Windows.Forms.MenuItem mciSetupTemplate;
        private System.Windows.Forms.MenuItem mciSetupSeedApplication;
        private System.Windows.Forms.MenuItem mciSetupSeedTemplate;
        private System.Windows.Forms.ImageList largeImageList;
        private System.Windows.Forms.ImageList smallImageList;
        /// <summary>
        /// Parent id, -1 until fill is called; it is used for loading rows, as the context pushed
        /// during a launch, and as the target of non-seed setup dialogs.
        /// </summary>
        private int _pmId = -1;

        public cPanelProgramList()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            this.lstProgram.showViewButton(this, new System.Drawing.Point(4, 4));

            // Needed so the OnDragEnter and OnDragDrop overrides below receive file drops.
            this.AllowDrop = true;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override bool readOnly
        {
            get
            {
                return (ReadOnly);
            }
            set
            {
                ReadOnly = value;
            }
        }

        /// <summary>
        /// Expects o[0] to be a bool; an empty array or a value of another type makes the cast or
        /// the index fail.
        /// </summary>
        public override void init(params object[] o)
        {
            init((bool)o[0]);
        }

        public void init(bool selectByUser)
        {
            // With no database the dataset is not created, and _portalProgramDs stays null.
            if (Belmeza.Utility.dw.whDb == null) return;

            _portalProgramDs = new cPortalProgramDs(Belmeza.Utility.dw.whDb, true, cPortalProgramDs.programT.All, false, true, selectByUser);

            // Format list
            formatLstProgram();
        }

        private void formatLstProgram()
        {
            // Columns are re-added after Clear, and restoreSettings runs last so that saved
            // settings apply to these columns.
            lstProgram.Clear();
            lstProgram.addColumn("Name", rscPortalCPListViewColumns.cPanelProgramStart_lstProgram_Name, 60);
            lstProgram.addColumn("ToolTip", rscPortalCPListViewColumns.cPanelProgramStart_lstProgram_ToolTip, 70);
            lstProgram.addColumn("Description", rscPortalCPListViewColumns.cPanelProgramStart_lstProgram_Description, 70);
            // Values for this Bool column come from requery and are true for every program type
            // other than Application.
            lstProgram.addColumn("isSeed", rscPortalCPListViewColumns.cPanelProgramStart_lstProgram_IsSeed, "Bool", 30, HorizontalAlignment.Center, typeof(bool));

            lstProgram.restoreSettings(this);
        }

        public override void formClosing()
        {
            // Settings are saved before the base class closes the panel.
            lstProgram.saveSettings();

            base.formClosing();
        }

        public override void fill(int pmId)
        {
            _pmId = pmId;

            requery();
        }

        public override void clear()
        {
            _portalProgramDs.Clear();

            lstProgram.Items.Clear();

            largeImageList.Images.Clear();
            smallImageList.Images.Clear();
        }

        public override void requery()
        {
            // Both image lists are emptied together with the items so that image indexes start
            // again at 0 and match the entries added below.
            lstProgram.Items.Clear();

            largeImageList.Images.Clear();
            smallImageList.Images.Clear();

            _portalProgramDs.fillByParent(_pmId, false);

            // Wildcard expansion happens only in read-only mode and runs before the rows are
            // filtered and sorted.
            if (ReadOnly)
            {
                _portalProgramDs.expandTemplateWildcards();
            }


            // Only active rows are shown, ordered by sequence with a null sequence counted as 0,
            // then by name; rows with a null sequence and with sequence 0 therefore sort together
            // by name, ahead of sequence 2.
            foreach (SchemaPortalProgram.tPortalProgramRow dr in _portalProgramDs.tPortalProgram.Where(ppr => ppr.active).OrderBy(ppr => (!ppr.IssequenceNull() ? ppr.sequence : 0)).ThenBy(ppr => ppr.name))
            {
                int imageIndex = -1;

                if (!dr.IsiconNull())
                {
                    // The index is the image count before the add, so it points at the image about
                    // to be added; for example, after two icons it is 2. Each branch adds one
                    // image to each list, which keeps the two lists aligned.
                    imageIndex = lstProgram.LargeImageList.Images.Count;

                    Bitmap bm = new Bitmap(new MemoryStream(dr.icon));
                    largeImageList.Images.Add(bm);
                    // The small image is a 16x16 scaled copy of the stored icon bitmap.
                    smallImageList.Images.Add(new Bitmap(bm, 16, 16));
                }
                else if (!dr.IsapplicationIdNull())
                {
                    // When there is no stored icon, the application's own icon is used; if none is
                    // found, imageIndex stays -1 and the item has no image.
                    Icon icon = cPanelProgram.getIconByApplicationId(dr.applicationId, 32);
                    if (icon != null)
                    {
                        imageIndex = lstProgram.LargeImageList.Images.Count;

                        largeImageList.Images.Add(icon.ToBitmap());

                        icon = cPanelProgram.getIconByApplicationId(dr.applicationId, 16);
                        smallImageList.Images.Add(icon.ToBitmap());
                    }
                }

                // Application rows are drawn in dark blue, and all others use the default color.
                cListViewProgramItem item = new cListViewProgramItem(lstProgram,
                    new object[] { dr[_portalProgramDs.tPortalProgram.nameColumn].ToString(), dr[_portalProgramDs.tPortalProgram.toolTipColumn].ToString(), dr[_portalProgramDs.tPortalProgram.descriptionColumn].ToString(), dr.programType != (int)cPortalProgramDs.programT.Application },
                    imageIndex,
                    dr.programType == (int)cPortalProgramDs.programT.Application ? Color.DarkBlue : Color.Empty,
                    Color.Empty,
                    null);

                // The originalId is preferred when present, and the double-click handler reloads
                // the program by this id.
                item.id = dr.IsoriginalIdNull() ? dr.id : dr.originalId;
                // The seed file is kept on the item because the dataset rows are cleared at the
                // end of requery.
                item.seedFile = dr.IsseedFileNull() ? null : dr.seedFile;
            }

            _portalProgramDs.Clear();
        }

        /// <summary>Ist die Liste leer?</summary>
        public override bool isEmpty
        {
            get
            {
                return (lstProgram.Items.Count == 0);
            }
        }

        private void lstProgram_DoubleClick(object sender, System.EventArgs e)
        {
            // MultiSelect is off, so only the first selected item matters.
            if (lstProgram.SelectedItems.Count > 0)
            {
                cListViewProgramItem item = (cListViewProgramItem)lstProgram.SelectedItems[0];

                // If no row comes back for the id, nothing is launched and the buffer is still
                // cleared.
                _portalProgramDs.fill(item.id, true);

                if (_portalProgramDs.tPortalProgram.Count > 0)
                {
                    // The item's seed file overrides the one on the reloaded row.
                    if (item.seedFile != null)
                        _portalProgramDs.tPortalProgram[0].seedFile = item.seedFile;

                    try
                    {
                        // The parent id is pushed as context for the launch, and the finally block
                        // pops it even if programAction throws.
                        Belmeza.Utility.dw.context.pm.Push(_pmId);

                        cPanelProgram.programAction(this, _portalProgramDs.tPortalProgram[0]);
                    }
                    finally
                    {
                        Belmeza.Utility.dw.context.pm.Pop();
                    }
                }

                _portalProgramDs.Clear();
            }
        }

        private void mcPanelProgram_Popup(object sender, System.EventArgs e)
        {
            // Setup entries are hidden in read-only mode, and seed setup also requires user right
            // 5002 with write access.
            mciSetup.Visible = !ReadOnly;
            mciSetupSeed.Visible = (!ReadOnly && dw.userRights().hasUserRight(5002, rightsT._write));

            // Hides the menu item just before mciSetup, if one exists; with mciSetup at index 0,
            // idx is -1 and nothing changes.
            int idx = mciSetup.Index - 1;
            if (idx >= 0) mcPanelProgram.MenuItems[idx].Visible = !ReadOnly;
        }

        private void mciSetupApplication_Click(object sender, System.EventArgs e)
        {
            // The list is requeried after the dialog so that newly created programs appear.
            fProgramSetup.start(this, cPortalProgramDs.programT.Application, false, _pmId, null);
            requery();
        }

        private void mciSetupTemplate_Click(object sender, System.EventArgs e)
        {
            fProgramSetup.start(this, cPortalProgramDs.programT.Template, false, _pmId, null);
            requery();
        }

        private void mciSetupSeedApplication_Click(object sender, System.EventArgs e)
        {
            // Seed setup gets -1 instead of the parent id, and the list is not refreshed
            // afterwards.
            fProgramSetup.start(this, cPortalProgramDs.programT.Application, true, -1, null);
        }



        private void mciSetupSeedTemplate_Click(object sender, System.EventArgs e)
        {
            fProgramSetup.start(this, cPortalProgramDs.programT.Template, true, -1, null);
        }

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            if (drgevent.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Link is preferred when the source allows it, otherwise Copy; for non-file data
                // the effect is left unchanged.
                drgevent.Effect = drgevent.AllowedEffect.HasFlag(DragDropEffects.Link) ? DragDropEffects.Link : DragDropEffects.Copy;
            }

            base.OnDragEnter(drgevent);
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            if (drgevent.Data.GetDataPresent(DataFormats.FileDrop))
            {
                String[] files = (String[])drgevent.Data.GetData(DataFormats.FileDrop, false);

                // After the user confirms with the file count shown, Application entries are
                // created from the files under the current parent, the list refreshes, and the
                // base handler is skipped.
                if (files.Length > 0 && cDwMsg.question(rscMessages.cPanelProgram_createItemsFromTargetFiles, MessageBoxButtons.OKCancel, files.Length) == DialogResult.OK)
                {
                    fProgramSetup.start(this, cPortalProgramDs.programT.Application, false, _pmId, files);

                    requery();

                    drgevent.Effect = DragDropEffects.Copy;
                    return;
                }
            }

            base.OnDragDrop(drgevent);
        }

        /// <summary>
        /// List item that adds the seed file; id is set on the base item in requery.
        /// </summary>
        private class cListViewProgramItem : Belmeza.Utility.ControlLib.cDwListView.cListViewItem
        {
            internal string seedFile;

            public cListViewProgramItem(Belmeza.Utility.ControlLib.cDwListView listView, object[] values, int imageIndex, Color foreColor, Color backColor, Font font)
                : base(listView, values, imageIndex, foreColor, backColor, font)
            {
            }
        }
    }
}
