/*
 * Shows the file system view of a project. The constructor gives panelFileSystem the getProjectIds
 * delegate. The project id itself reaches the file panel only through refresh, either when
 * ProjectSelected runs while the panel is visible or on a later refresh after the panel has been
 * marked dirty. objectHandledByControl reports the project once an id is set.
 */
namespace Belmeza.Main.Portal
{
    using Belmeza.Project;
    using Belmeza.Utility.Basics;
    using Belmeza.Utility.ControlLib;
    using System.ComponentModel;
    using System.Windows.Forms;

    internal class cPanelProjectFiles : cPanelCenterBase
    {
        private cPanelFileSystem panelFileSystem;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(cPanelProjectFiles));
            this.panelFileSystem = new cPanelFileSystem();
            base.SuspendLayout();
            resources.ApplyResources(this.panelFileSystem, "panelFileSystem");
            this.panelFileSystem.Name = "panelFileSystem";
            base.AutoScaleMode = AutoScaleMode.Inherit;
            base.Controls.Add(this.panelFileSystem);
            base.Name = "cPanelProjectFiles";
            resources.ApplyResources(this, "$this");
            base.ResumeLayout(false);
        }

        internal cPanelProjectFiles(int projectId, cSwitchPanel.dlgGetProjectIds getProjectIds)
        {
            this.InitializeComponent();
      // Stored only. panelFileSystem does not receive this id until refresh runs.
      this._projectId = projectId;
            _dirty = true;
            this.panelFileSystem.getProjectIds = getProjectIds;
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
            // panelFileSystem is created in InitializeComponent, so it exists here without a null
            // check.
            panelFileSystem.formClosing();
        }

        internal delegate void ProjectSelectedEventHandler(object sender, cPanelCenterBase.ProjectSelectedArgs e);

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
            // Assigning the property is the whole refresh. There is no requery call, so whatever
            // panelFileSystem does with the new id happens inside its setter.
            this.panelFileSystem.projectId = this._projectId;
            _dirty = false;
        }
    }
}
