/*
 * Host for a project data panel. The constructor stores the project id and sets _dirty. The init
 * override connects the project panel to the warehouse database and to an appointment callback.
 * Project selection stores the new id. If the view is visible, it refreshes at once; otherwise it
 * only sets _dirty.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Belmeza.Project;
using Belmeza.Utility;
using Belmeza.Utility.Appointments;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Main.Portal {
  /// <summary>
  /// UserForm befindet sich in nicht sichtbarem Bereich der Sichtfelder und wird
  /// im Bedarfsfall eingeblendet
  /// </summary>
  internal class cPanelProjectData : cPanelCenterBase {

    private int _projectId = -1;
    private cPanelProject panelProject;
    private Container components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(cPanelProjectData));
      this.panelProject = new Belmeza.Project.cPanelProject();
      this.SuspendLayout();
      this.panelProject.activeEnabled = true;
      resources.ApplyResources(this.panelProject, "panelProject");
      this.panelProject.Name = "panelProject";
      this.panelProject.panelDefaultVisible = false;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.panelProject);
      resources.ApplyResources(this, "$this");
      this.Name = "cPanelProjectData";
      this.ResumeLayout(false);
    }

    internal cPanelProjectData(int projectId) {
      this.InitializeComponent();
      _projectId = projectId;
      _dirty = true;
    }

    private int getProjectId() {
      return _projectId;
    }

    protected override void init() {
      // cDwActivitySeedTiming.calcProjectTimes is passed as the project panel's
      // dlgAppointmentChanged callback. The two booleans are passed as true and false.
      panelProject.init(dw.whDb, true, false
        , new cAppointment.dlgAppointmentChanged(Belmeza.Activity.Timing.cDwActivitySeedTiming.calcProjectTimes));
    }

    public override void ProjectSelected(object sender, cPanelCenterBase.ProjectSelectedArgs e) {
      _projectId = e.projectId;
      if (isVisible) {
        refresh();
      } else {
        _dirty = true;
      }
    }

    protected override void refresh() {
      // updateView receives null, so this refresh passes no parameter to the project panel.
      panelProject.updateView(null);
      _dirty = false;
    }

  }
}
