/*
 * Shows project attributes marked showInPortal, read-only. panelAttr asks for the project id
 * through the getProjectId delegate, so it always sees the current _projectId. ProjectSelected
 * stores the new id and either requeries at once or marks the panel dirty. objectHandledByControl
 * reports the project as the main object only once an id is set.
 */
namespace Belmeza.Main.Portal
{
    using Belmeza.Utility;
    using Belmeza.Utility.Attributes;
    using Belmeza.Utility.Basics;
    using Belmeza.Utility.ControlLib;
    using System.ComponentModel;
    using System.Windows.Forms;

    internal class cPanelProjectAttr : cPanelCenterBase
    {
        private cPanelAttr panelAttr;
        private Container components;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(cPanelProjectAttr));
            this.panelAttr = new cPanelAttr();
            this.panelAttr.BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(this.panelAttr, "panelAttr");
            this.panelAttr.attrLevel = attrLevelT.PROJECT;
            this.panelAttr.Name = "panelAttr";
            this.panelAttr.textOrientation = Orientation.Vertical;
            base.AutoScaleMode = AutoScaleMode.Inherit;
            base.Controls.Add(this.panelAttr);
            base.Name = "cPanelProjectAttr";
            resources.ApplyResources(this, "$this");
            this.panelAttr.EndInit();
            base.ResumeLayout(false);
        }

        public cPanelProjectAttr(int projectId)
        {
            this.InitializeComponent();
            this._projectId = projectId;
            _dirty = true;
        }

        /// <summary>
        /// -1 means no project is set. In that case nothing is reported and false is returned.
        /// </summary>
        public override bool objectHandledByControl(cDwForm.cObjectHandled objectHandled)
        {
            if (this._projectId != -1)
            {
                objectHandled.setMain(this._projectId, objectT.PROJECT_H);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Handed to panelAttr as a delegate. The field is read each time it is called, so a later
        /// ProjectSelected takes effect without another init.
        /// </summary>
        private int getProjectId()
        {
            return this._projectId;
        }

        protected override void init()
        {
            this.panelAttr.readOnly = true;
            // Limits the rows to attributes with showInPortal non-zero. Setting readOnly first
            // means the init already runs in read-only mode.
            this.panelAttr.init(dw.whDb, new cPanelAttr.dlgGetParentId(this.getProjectId), "showInPortal <> 0", null, (objectT) (-1));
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
            this.panelAttr.requery(this._projectId);
            _dirty = false;
        }
    }
}
