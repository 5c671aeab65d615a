using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Main.Portal
{
    /// <summary>
    /// The portal's project list: one post-it per project of fPortal.portalProjectDs, of the kind the
    /// user chose (projectDisplayType), shared projects first. Clicking a post-it selects the project
    /// and raises ProjectSelected.
    /// </summary>
    public class cPortalPanelProject : cDwPanel
    {
        #region Designer

        private System.ComponentModel.IContainer components;
        private cDwContextMenuStrip mcPostIt;
        private cDwToolStripMenuItem mciUpdate;
        private cDwToolStripMenuItem mciEditCustomQuery;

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
            this.mciUpdate = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
            this.mciEditCustomQuery = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
            this.mcPostIt.SuspendLayout();
            this.SuspendLayout();
            // 
            // mcPostIt
            // 
            this.mcPostIt.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mciUpdate,
            this.mciEditCustomQuery});
            this.mcPostIt.Name = "mcPostIt";
            // 
            // mciUpdate
            // 
            this.mciUpdate.Name = "mciUpdate";
            this.mciUpdate.Click += new System.EventHandler(this.mciUpdate_Click);
            // 
            // mciEditCustomQuery
            // 
            this.mciEditCustomQuery.Name = "mciEditCustomQuery";
            this.mciEditCustomQuery.Click += new System.EventHandler(this.mciEditCustomQuery_Click);
            // 
            // cPortalPanelProject
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ContextMenuStrip = this.mcPostIt;
            this.Name = "cPortalPanelProject";
            this.Size = new System.Drawing.Size(200, 400);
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

        #endregion Fields

        #region Constructor

        public cPortalPanelProject()
        {
            InitializeComponent();
            if (designTime)
                return;
            mciUpdate.Text = rscCaptions.cPortalPanelProject_mciUpdate;
            mciEditCustomQuery.Text = rscPortalPICaptions.postItProject_mciEditCustomQuery;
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
        private void refresh(int selectProjectId)
        {
            if (selectProjectId == -1)
                selectProjectId = selectedProjectId;

            SuspendLayout();
            try
            {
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

        private void mciUpdate_Click(object sender, EventArgs e)
        {
            refresh(-1);
        }

        private void mciEditCustomQuery_Click(object sender, EventArgs e)
        {
            if (fPostItQueryAdmin.start(FindForm()))
            {
                fPortal.portalProjectDs.forceReloadQueries();
                refresh(-1);
            }
        }

        #endregion Methods
    }
}
