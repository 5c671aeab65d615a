/*
 * Lists recent files for the selected project. init loads the overview and subscribes to
 * cRecentFile.RecentFileListChanged. formClosing unsubscribes, and beforeUnload goes through
 * formClosing so unloading unsubscribes too. A list change refreshes the panel when visible,
 * marshalling to the UI thread when needed, and otherwise marks it dirty.
 */
namespace Belmeza.Main.Portal
{
    using Belmeza.Project;
    using Belmeza.Utility.ControlLib;
    using Belmeza.Utility.Basics;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    internal class cPanelRecentFiles : cPanelCenterBase
    {
        private cPanelRecentFilesOverview panelRecentFilesOverview;
        private IContainer components;
        private int _projectId = -1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(cPanelRecentFiles));
            this.panelRecentFilesOverview = new cPanelRecentFilesOverview();
            base.SuspendLayout();
            resources.ApplyResources(this.panelRecentFilesOverview, "panelRecentFilesOverview");
            this.panelRecentFilesOverview.Name = "panelRecentFilesOverview";
            base.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.panelRecentFilesOverview);
            base.Name = "cPanelRecentFiles";
            base.ResumeLayout(false);
        }

        internal cPanelRecentFiles(int projectId)
        {
            this.InitializeComponent();
            this._projectId = projectId;
            _dirty = true;
        }

        public override bool objectHandledByControl(cDwForm.cObjectHandled objectHandled)
        {
            if (this._projectId != -1)
            {
                objectHandled.setMain(this._projectId, objectT.PROJECT_H);
                return true;
            }
            return false;
        }

        public override void beforeUnload()
        {
            // Going through formClosing means unloading also removes the event handler and runs
            // the base closing logic.
            this.formClosing();
        }

        protected override void init()
        {
            this.panelRecentFilesOverview.init();
            // The event is reached through the type, so it keeps a reference to this panel until
            // formClosing removes the handler.
            cRecentFile.RecentFileListChanged += new EventHandler(this.cRecentFile_RecentFileListChanged);
        }

        internal delegate void ProjectSelectedEventHandler(object sender, cPanelCenterBase.ProjectSelectedArgs e);

        public override void formClosing()
        {
            cRecentFile.RecentFileListChanged -= new EventHandler(this.cRecentFile_RecentFileListChanged);
            base.formClosing();
        }

        public override void ProjectSelected(object sender, ProjectSelectedArgs e)
        {
            this._projectId = e.projectId;
            if (base.isVisible)
            {
                this.refresh();
            }
            else
            {
                _dirty = true;
            }
        }

        private void cRecentFile_RecentFileListChanged(object sender, EventArgs e)
        {
            if (base.isVisible)
            {
                // The event may be raised off the UI thread. Invoke runs refresh on the control's
                // thread and blocks the raising thread until it finishes.
                if (base.InvokeRequired)
                {
                    base.Invoke(new Action(this.refresh));
                }
                else
                {
                    this.refresh();
                }
            }
            else
            {
                // A hidden panel only records that it is stale.
                _dirty = true;
            }
        }

        protected override void refresh()
        {
            // Shows files for the stored id, which stays -1 until a project is given or selected.
            this.panelRecentFilesOverview.showRecentFiles(this._projectId);
            _dirty = false;
        }
    }
}
