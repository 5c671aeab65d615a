using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Main.Portal
{
    /// <summary>
    /// The portal's project list: one post-it per project of fPortal.portalProjectDs, of the kind the
    /// user chose (projectDisplayType), shared projects first. Clicking a post-it selects the project
    /// and raises ProjectSelected. Its menu shows projects, hands a new one to the project module,
    /// hides or removes them all, and chooses the display (setting portal_customProjectQuery).
    /// </summary>
    public class cPortalPanelProject : cDwPanel
    {
        #region Designer

        private System.ComponentModel.IContainer components;
        private cDwContextMenuStrip mcPostIt;
        private cDwToolStripMenuItem mciShow;
        private cDwToolStripMenuItem mciShowHiddenProject;
        private cDwToolStripMenuItem mciShowProject;
        private cDwToolStripMenuItem mciAdd;
        private cDwToolStripMenuItem mciDeleteAll;
        private cDwToolStripSeparator mciLine1;
        private cDwToolStripMenuItem mciUpdate;
        private cDwToolStripMenuItem mciLayout;
        private cDwToolStripMenuItem mciLayoutEdit;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mcPostIt = new Belmeza.Utility.ControlLib.cDwContextMenuStrip(this.components);
            this.mciShow = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
            this.mciShowHiddenProject = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
            this.mciShowProject = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
            this.mciAdd = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
            this.mciDeleteAll = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
            this.mciLine1 = new Belmeza.Utility.ControlLib.cDwToolStripSeparator();
            this.mciUpdate = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
            this.mciLayout = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
            this.mciLayoutEdit = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
            this.mcPostIt.SuspendLayout();
            this.SuspendLayout();
            // 
            // mcPostIt
            // 
            this.mcPostIt.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mciShow,
            this.mciAdd,
            this.mciDeleteAll,
            this.mciLine1,
            this.mciUpdate,
            this.mciLayout,
            this.mciLayoutEdit});
            this.mcPostIt.Name = "mcPostIt";
            this.mcPostIt.Opening += new System.ComponentModel.CancelEventHandler(this.mcPostIt_Popup);
            // 
            // mciShow
            // 
            this.mciShow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mciShowHiddenProject,
            this.mciShowProject});
            this.mciShow.Name = "mciShow";
            // 
            // mciShowHiddenProject
            // 
            this.mciShowHiddenProject.Name = "mciShowHiddenProject";
            this.mciShowHiddenProject.Click += new System.EventHandler(this.mciShowHiddenProject_Click);
            // 
            // mciShowProject
            // 
            this.mciShowProject.Name = "mciShowProject";
            this.mciShowProject.Click += new System.EventHandler(this.mciShowProject_Click);
            // 
            // mciAdd
            // 
            this.mciAdd.Name = "mciAdd";
            this.mciAdd.Click += new System.EventHandler(this.mciAdd_Click);
            // 
            // mciDeleteAll
            // 
            this.mciDeleteAll.Name = "mciDeleteAll";
            this.mciDeleteAll.Click += new System.EventHandler(this.mciDeleteAll_Click);
            // 
            // mciLine1
            // 
            this.mciLine1.Name = "mciLine1";
            // 
            // mciUpdate
            // 
            this.mciUpdate.Name = "mciUpdate";
            this.mciUpdate.Click += new System.EventHandler(this.mciUpdate_Click);
            // 
            // mciLayout
            // 
            this.mciLayout.Name = "mciLayout";
            this.mciLayout.DropDownOpening += new System.EventHandler(this.mciLayout_Popup);
            // 
            // mciLayoutEdit
            // 
            this.mciLayoutEdit.Name = "mciLayoutEdit";
            this.mciLayoutEdit.Click += new System.EventHandler(this.mciLayoutEdit_Click);
            // 
            // cPortalPanelProject
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ContextMenuStrip = this.mcPostIt;
            this.Name = "cPortalPanelProject";
            this.Size = new System.Drawing.Size(200, 400);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cPortalPanelProject_MouseDown);
            this.mcPostIt.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Designer

        #region Fields

        public delegate void ProjectSelectedEventHandler(object sender, cPanelCenterBase.ProjectSelectedArgs e);

        /// <summary>Raised when a post-it is selected.</summary>
        public event ProjectSelectedEventHandler ProjectSelected;

        private static cPortalProjectDs.projectDisplayT _projectDisplayType = cPortalProjectDs.projectDisplayT.None;

        /// <summary>The post-its shown, in display order.</summary>
        private readonly List<postItProject> _postIts = new List<postItProject>();
        private postItProject _selectedPostIt;

        /// <summary>From this count of visible projects on, "Anzeigen" asks before more are shown.</summary>
        private const int maxVisibleProjects = 20;

        #endregion Fields

        #region Constructor

        public cPortalPanelProject()
        {
            InitializeComponent();
            if (designTime)
                return;
            mciShow.Text = rscCaptions.cPortalPanelProject_mciShow;
            mciShowHiddenProject.Text = rscMessages.cPortalPanelProject_mciShowHiddenProjectClick1;
            mciShowProject.Text = rscMessages.cPortalPanelProject_mciShowProjectClick1;
            mciAdd.Text = rscCaptions.cPortalPanelProject_mciAdd;
            mciDeleteAll.Text = rscCaptions.cPortalPanelProject_mciDeleteAll;
            mciUpdate.Text = rscCaptions.cPortalPanelProject_mciUpdate;
            mciLayout.Text = rscCaptions.cPortalPanelProject_mciLayout;
            mciLayoutEdit.Text = rscCaptions.cPortalPanelProject_mciLayoutEdit;
        }

        #endregion Constructor

        #region Properties

        /// <summary>The kind of post-it the list shows (value 1 of setting portal_customProjectQuery).</summary>
        internal static cPortalProjectDs.projectDisplayT projectDisplayType => _projectDisplayType;

        /// <summary>The selected project, -1 for none; set selects its post-it (ignored when not listed).</summary>
        public int selectedProjectId
        {
            get { return _selectedPostIt?.projectId ?? -1; }
            set
            {
                postItProject postIt = _postIts.Find(p => p.projectId == value);
                if (postIt != null && postIt != _selectedPostIt)
                {
                    postIt.selected = true;
                    postIt_ProjectSelected(postIt, EventArgs.Empty);
                }
            }
        }

        /// <summary>The ids of all listed projects, without repeats.</summary>
        public int[] projectIds => cIdList.unique(cIdList.array(fPortal.portalProjectDs.tProject.idColumn));

        /// <summary>The listed project ids as a comma list.</summary>
        public string projectIdList => cIdList.list(projectIds);

        #endregion Properties

        #region Methods

        /// <summary>Reads the chosen post-it kind and shows the user's projects.</summary>
        public void init()
        {
            int target;
            // An unset setting is an empty text: no post-it kind chosen yet.
            int.TryParse(dw.dwSetting.s(settingT.portal_customProjectQuery), out target);
            _projectDisplayType = (cPortalProjectDs.projectDisplayT)target;
            refresh(-1);
        }

        /// <summary>
        /// Puts the project on the user's portal (shown again when it was hidden, else added after
        /// the user's last project) and selects it; newFlag is not used here.
        /// </summary>
        public void addProjectToPortal(int projectId, int newFlag)
        {
            try
            {
                var visibleDs = new cPortalProjectVisibleDs();
                visibleDs.fill(new[] { projectId });
                DataRow row;
                if (visibleDs.tPortalProject.Rows.Count == 0)
                {
                    row = visibleDs.tPortalProject.NewRow();
                    row[visibleDs.tPortalProject.projectIdColumn] = projectId;
                    row[visibleDs.tPortalProject.sequenceColumn] = visibleDs.maxSequence() + 1;
                    visibleDs.tPortalProject.Rows.Add(row);
                }
                else
                    row = visibleDs.tPortalProject.Rows[0];
                row[visibleDs.tPortalProject.activeColumn] = true;
                visibleDs.save();
                refresh(projectId);
            }
            catch (Exception ex)
            {
                cDwMsg.error(rscMessages.cPortalPanelProject_mciAddClick1, ex);
            }
        }

        /// <summary>
        /// Moves the user's project to the place sequence in the user's order (the projects from
        /// there on move one place down) and shows the list again.
        /// </summary>
        internal void resequence(int projectId, int sequence)
        {
            try
            {
                var visibleDs = new cPortalProjectVisibleDs();
                visibleDs.fill(projectIds);
                DataColumn colSequence = visibleDs.tPortalProject.sequenceColumn;
                foreach (DataRow row in visibleDs.tPortalProject.Rows)
                {
                    int rowSequence = row.IsNull(colSequence) ? 0 : (int)row[colSequence];
                    if ((int)row[visibleDs.tPortalProject.projectIdColumn] == projectId)
                        row[colSequence] = sequence;
                    else if (rowSequence >= sequence)
                        row[colSequence] = rowSequence + 1;
                }
                visibleDs.save();
                refresh(-1);
            }
            catch (Exception ex)
            {
                cDwMsg.error(rscMessages.cPortalPanelProject_mciProjects, ex);
            }
        }

        /// <summary>
        /// Reads the projects again and rebuilds the post-its; selectProjectId (or, with -1, the
        /// project selected so far) is selected again when it is still listed.
        /// </summary>
        internal void refresh(int selectProjectId)
        {
            if (selectProjectId == -1)
                selectProjectId = selectedProjectId;

            SuspendLayout();
            try
            {
                // The list's items go back from a card's menu before the cards are disposed.
                mcPostIt.mergeMenu(null);
                foreach (postItProject old in _postIts)
                {
                    Controls.Remove(old);
                    old.Dispose();
                }
                _postIts.Clear();
                _selectedPostIt = null;

                // the fill adds to the rows held: a hidden or removed project and its details must go
                fPortal.portalProjectDs.Clear();
                fPortal.portalProjectDs.fill(_projectDisplayType);
                foreach (SchemaPortalProject.tProjectRow row in fPortal.portalProjectDs.tProject)
                {
                    postItProject postIt = createPostIt(row);
                    if (postIt != null)
                        _postIts.Add(postIt);
                }
                _postIts.Sort(compare);

                int top = AutoScrollPosition.Y;
                for (int i = 0; i < _postIts.Count; i++)
                {
                    postItProject postIt = _postIts[i];
                    postIt.Name = "postItProject" + i.ToString();
                    postIt.Location = new Point(0, top);
                    postIt.Width = ClientSize.Width;
                    postIt.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    postIt.RefreshList = refresh;
                    postIt.mcContainer = mcPostIt;
                    postIt.ProjectSelected += postIt_ProjectSelected;
                    Controls.Add(postIt);
                    top += postIt.Height + 2;
                }
            }
            finally
            {
                ResumeLayout();
            }

            if (selectProjectId != -1)
                selectedProjectId = selectProjectId;
        }

        /// <summary>
        /// Shared projects first; the user's projects in the user's order (sequence); otherwise by
        /// title.
        /// </summary>
        private static int compare(postItProject a, postItProject b)
        {
            SchemaPortalProject.tProjectRow rowA = a.projectRow, rowB = b.projectRow;
            if (!rowA.isCommon && !rowB.isCommon)
            {
                int order = (rowA.IssequenceNull() ? 0 : rowA.sequence).CompareTo(rowB.IssequenceNull() ? 0 : rowB.sequence);
                if (order != 0)
                    return order;
            }
            return a.CompareTo(b);
        }

        /// <summary>The post-it of the chosen kind for one project, null for kind None.</summary>
        private static postItProject createPostIt(SchemaPortalProject.tProjectRow row)
        {
            switch (_projectDisplayType)
            {
                case cPortalProjectDs.projectDisplayT.Custom:
                    return new postItProjectCustom(row);
                case cPortalProjectDs.projectDisplayT.Event:
                    return new postItProjectEvent(row, true);
                case cPortalProjectDs.projectDisplayT.EventNoLogo:
                    return new postItProjectEvent(row, false);
                case cPortalProjectDs.projectDisplayT.BuildingByProject:
                    return new postItProjectBuilding(row);
                case cPortalProjectDs.projectDisplayT.BuildingNoLogo:
                    return new postItProjectBuilding2(row, false);
                case cPortalProjectDs.projectDisplayT.BuildingSelvelin:
                    return new postItProjectBuilding3(row);
                default:
                    return null;
            }
        }

        private void deselect()
        {
            if (_selectedPostIt != null)
                _selectedPostIt.selected = false;
        }

        private void postIt_ProjectSelected(object sender, EventArgs e)
        {
            postItProject postIt = (postItProject)sender;
            if (postIt != _selectedPostIt)
                deselect();
            _selectedPostIt = postIt;
            ProjectSelected?.Invoke(this, new cPanelCenterBase.ProjectSelectedArgs(postIt.projectId, projectIds, postIt.projectRow.isCommon));
        }

        private void cPortalPanelProject_MouseDown(object sender, MouseEventArgs e)
        {
            mcPostIt.mergeMenu(null);
        }

        private void mcPostIt_Popup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A card's menu may still hold the list's items; they come back before the list's menu opens.
            mcPostIt.mergeMenu(null);
            e.Cancel = false;
        }

        private void mciUpdate_Click(object sender, EventArgs e)
        {
            refresh(-1);
        }

        private void mciLayout_Popup(object sender, EventArgs e)
        {
            // Rebuilt on each opening: the built-in kinds in the enum's order, then the active
            // custom queries; the current one is checked.
            mciLayout.DropDownItems.Clear();
            string[] captions = { rscCaptions.cPortalPanelProject_mciLayout1, rscCaptions.cPortalPanelProject_mciLayout2,
                rscCaptions.cPortalPanelProject_mciLayout3, rscCaptions.cPortalPanelProject_mciLayout4, rscCaptions.cPortalPanelProject_mciLayout5 };
            for (int i = 0; i < captions.Length; i++)
            {
                var kind = (cPortalProjectDs.projectDisplayT)(i + 1);
                mciLayout.addItem(captions[i], mciLayout_Click, kind).Checked = _projectDisplayType == kind;
            }
            string queryId = dw.dwSetting.getValue2(settingT.portal_customProjectQuery);
            // fillQueries reads the active queries into this table (keyed on id); cleared so a
            // query made inactive is gone.
            fPortal.portalProjectDs.tPortalPostItQuery.Clear();
            fPortal.portalProjectDs.fillQueries();
            foreach (DataRow row in fPortal.portalProjectDs.tPortalPostItQuery.Rows)
                mciLayout.addItem(row["name"].ToString(), mciLayout_Click, (int)row["id"]).Checked =
                    _projectDisplayType == cPortalProjectDs.projectDisplayT.Custom && queryId == row["id"].ToString();
        }

        private void mciLayout_Click(object sender, EventArgs e)
        {
            // Tag is a built-in kind or the id of a custom query (kind Custom). The kind goes into
            // value 1 through the indexer (so vInt is set too), the query id into value 2.
            object tag = ((IDwMenuItem)sender).Tag;
            var kind = tag is cPortalProjectDs.projectDisplayT t ? t : cPortalProjectDs.projectDisplayT.Custom;
            dw.dwSetting[settingT.portal_customProjectQuery] = kind;
            dw.dwSetting.setValue1and2(settingT.portal_customProjectQuery, ((int)kind).ToString(),
                kind == cPortalProjectDs.projectDisplayT.Custom ? tag.ToString() : "-1");
            init();
        }

        private void mciLayoutEdit_Click(object sender, EventArgs e)
        {
            if (fPostItQueryAdmin.start(FindForm()))
            {
                fPortal.portalProjectDs.forceReloadQueries();
                refresh(-1);
            }
        }

        private void mciShowHiddenProject_Click(object sender, EventArgs e)
        {
            showProjects(Tristate.UseDefault, rscMessages.cPortalPanelProject_mciShowHiddenProjectClick1);
        }

        private void mciShowProject_Click(object sender, EventArgs e)
        {
            showProjects(Tristate.True, rscMessages.cPortalPanelProject_mciShowProjectClick1);
        }

        /// <summary>
        /// Lets the user pick projects (all, or the active ones) and puts them on the portal; with
        /// many visible projects the user is asked first.
        /// </summary>
        private void showProjects(Tristate active, string caption)
        {
            try
            {
                int visible = new cPortalProjectVisibleDs().fill(projectIds);
                if (visible >= maxVisibleProjects
                    && cDwMsg.question(rscMessages.cPortalPanelProject_tooManyVisibleProjects, MessageBoxButtons.OKCancel, visible) != DialogResult.OK)
                    return;
                var infoDs = new cPortalProjectInfoDs();
                // only the projects of this fill (the data set's opening fill is cleared first)
                infoDs.tProjectInfo.Clear();
                infoDs.fill(active);
                // one line per project (a project may come as the user's and as a shared one)
                DataTable projects = infoDs.tProjectInfo.DefaultView.ToTable(true, "id", "code", "name");
                using (var fSelect = new fSelectId(projects, "id", "name", null, null, "code", -1, false))
                {
                    fSelect.Text = caption;
                    fSelect.allowMultiSelect = true;
                    fSelect.ItemSelected += (s, a) => addProjectToPortal(a.selectedId, int.MinValue);
                    fSelect.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                cDwMsg.error(caption, ex);
            }
        }

        private void mciAdd_Click(object sender, EventArgs e)
        {
            // The project module records the new project; it puts it on the portal through
            // IProjectExeBase.addProjectToPortal.
            cSwitchPanel.ShowFWarehouse(this, objectT.STEUERZENTRALE, () =>
                cSwitchPanel.ShowProject?.Invoke(-1, new cSwitchPanel.cShowProjectDetails(), null));
        }

        private void mciDeleteAll_Click(object sender, EventArgs e)
        {
            // The user's own projects of the list; shared ones stay.
            string shown = cIdList.list(fPortal.portalProjectDs.tProject.Where(r => !r.isCommon).Select(r => r.id).ToArray());
            if (cDwMsg.warning(rscMessages.cPortalPanelProject_mciDeleteAll_Click, MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;
            try
            {
                dw.whDb.execute("UPDATE tPortalProject SET active = 0 WHERE userName = ?", new[] { cDb.newParam("userName", OleDbType.VarWChar, 50, dw.userName()) });
            }
            catch (Exception ex)
            {
                cDwMsg.error(rscMessages.cPortalPanelProject_mciHideProjectClick1, ex);
            }
            // the category is the display the list shows
            mciLayout_Popup(mciLayout, EventArgs.Empty);
            string category = mciLayout.DropDownItems.OfType<ToolStripMenuItem>().FirstOrDefault(i => i.Checked)?.Text;
            if (cDwMsg.warning(rscMessages.cPortalPanelProject_mciDeleteAll_Click1, MessageBoxButtons.OKCancel, category) == DialogResult.OK)
            {
                try
                {
                    dw.whDb.execute("DELETE FROM tPortalProject WHERE userName = ? AND projectId IN (SELECT id FROM tblFromListDistinct(?))",
                        new[] { cDb.newParam("userName", OleDbType.VarWChar, 50, dw.userName()), cDb.newParam("projectIdList", OleDbType.VarChar, int.MaxValue, shown) });
                }
                catch (Exception ex)
                {
                    cDwMsg.error(rscMessages.cPortalPanelProject_mciRemoveProjectClick1, ex);
                }
            }
            refresh(-1);
        }

        #endregion Methods
    }
}
