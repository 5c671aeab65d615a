/*
 * Shows a project's links and notes with a slide show. Whether they can be edited depends first on
 * the global setting DW_PORTAL_INFO_LINKS_READ_WRITE. When that setting is off, the panel is
 * locked read-only for good. Otherwise each refresh saves pending edits and then resets readOnly
 * from the user's write right on the new project before requerying. beforeUnload closes and
 * disposes panelLink without saving.
 */
namespace Belmeza.Main.Portal
{
    using Belmeza.Utility;
    using Belmeza.Utility.Basics;
    using Belmeza.Utility.ControlLib;
    using Belmeza.Utility.Info;
    using Belmeza.Utility.Notes;
    using System.ComponentModel;
    using System.Windows.Forms;

    internal class cPanelProjectInfo : cPanelCenterBase
    {
        private cPanelLink panelLink;
        private Container components;
        private int _projectId = -1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
                // Nulled so that a repeated Dispose call skips the container.
                this.components = null;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(cPanelProjectInfo));
            this.panelLink = new cPanelLink();
            this.panelLink.BeginInit();
            base.SuspendLayout();
            this.panelLink.AllowDrop = true;
            resources.ApplyResources(this.panelLink, "panelLink");
            this.panelLink.Name = "panelLink";
            this.panelLink.readOnly = false;
            this.panelLink.TabStop = false;
            this.panelLink.textOrientation = Orientation.Vertical;
            base.AutoScaleMode = AutoScaleMode.Inherit;
            
            base.Controls.Add(this.panelLink);
            base.Name = "cPanelProjectInfo";
            resources.ApplyResources(this, "$this");
            this.panelLink.EndInit();
            base.ResumeLayout(false);
        }

        internal cPanelProjectInfo(int projectId)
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
            if (this.panelLink != null)
            {
                this.panelLink.formClosing();
                this.panelLink.Dispose();
                this.panelLink = null;
            }
        }

        protected override void init()
        {
            // Setting fixedReadOnly here makes refresh skip its save and its rights check for the
            // panel's whole life.
            if (!dw.dwSetting.Bool(settingT.DW_PORTAL_INFO_LINKS_READ_WRITE))
            {
                panelLink.readOnly = true;
                panelLink.fixedReadOnly = true;
            }

      // The links are bound to objectT.PROJECT_H and to object notes. They are filled for the
      // constructor's project id and the slide show starts on it.
      this.panelLink.init(dw.whDb, objectT.PROJECT_H, true, true, null, noteTargetTypeT.OBJECT, null, true, true);
      this.panelLink.fill(this._projectId, false, false);
            this.panelLink.diaShow.startShow(this._projectId);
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

        protected override void refresh()
        {
            // The order matters. Example: the panel is editable on project 3 and the user selects
            // project 7, where they lack write rights. Pending edits are saved while panelLink
            // still holds project 3, then readOnly becomes true, and then requery loads project 7.
            // Saving after the requery would lose the project 3 edits.
            if (!this.panelLink.fixedReadOnly)
            {
                bool isReadonly = this.panelLink.readOnly;
                if (!isReadonly)
                {
                    this.panelLink.save();
                }
                // True when the user may not write to the project node. readOnly is assigned only
                // when this differs from the current state.
                bool wReadonly = !dw.userRights().allowEditNode(this._projectId, objectT.PROJECT_H, rightsT.WRITE);
                if (isReadonly != wReadonly)
                {
                    this.panelLink.readOnly = wReadonly;
                }
            }
            this.panelLink.requery(this._projectId);
            _dirty = false;
        }
    }
}
