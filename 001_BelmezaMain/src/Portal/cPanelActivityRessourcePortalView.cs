/*
 * Portal view that hosts a resource-reporting Gantt panel. The constructor sets it up for
 * appointments of the given project and id list, then shows the report. Project selection and
 * activation update _projectId. If the view is visible, it refreshes at once; otherwise it only
 * sets _dirty. refresh picks one of three updateView calls: no project, project only, or project
 * plus id list. beforeUnload detaches the activation handler and closes the panel.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Belmeza.Activity.Ressource;
using Belmeza.Project;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Main.Portal {
  /// <summary>
  /// UserForm befindet sich in nicht sichtbarem Bereich der Sichtfelder und wird
  /// im Bedarfsfall eingeblendet
  /// </summary>
  internal class cPanelActivityRessourcePortalView : cPanelCenterBase {

    private int _projectId = -1;
    private Container components = null;
    private cDwPanelActivityRessourceReportingGantt panelActivityRessourceGanttView;

    /// <summary>
    /// Optional delegate assigned from outside. When it is null, refresh calls the single-argument
    /// updateView and sends no id list.
    /// </summary>
    internal Belmeza.Utility.Basics.cSwitchPanel.dlgGetString getProjectIdList;

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(cPanelActivityRessourcePortalView));
      this.panelActivityRessourceGanttView = new Belmeza.Activity.Ressource.cDwPanelActivityRessourceReportingGantt();
      this.SuspendLayout();
      //
      // panelActivityRessourceGanttView
      //
      this.panelActivityRessourceGanttView.AllowDrop = true;
      this.panelActivityRessourceGanttView.BackColor = System.Drawing.SystemColors.Control;
      resources.ApplyResources(this.panelActivityRessourceGanttView, "panelActivityRessourceGanttView");
      this.panelActivityRessourceGanttView.isPrintSettingGantt = false;
      this.panelActivityRessourceGanttView.Name = "panelActivityRessourceGanttView";
      this.panelActivityRessourceGanttView.readOnly = false;
      this.panelActivityRessourceGanttView.seedGantt = null;
      this.panelActivityRessourceGanttView.TabStop = false;
      //
      // cPanelActivityRessourcePortalView
      //
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panelActivityRessourceGanttView);
      this.Name = "cPanelActivityRessourcePortalView";
      this.ResumeLayout(false);
    }

    public cPanelActivityRessourcePortalView(int selectedProjectId, string projectIdList) {
      this.InitializeComponent();
      // The id list given here only takes part in this initial setup. Later lists come from
      // getProjectIdList.
      panelActivityRessourceGanttView.init(ganttT.projectActivitiesRessourceReportPortal, selectedProjectId.ToString(), projectIdList, objectT.appointment, null);
      panelActivityRessourceGanttView.showReporting();
      cActiveProject.ap.ProjectActivated += activeProject_ProjectActivated;
      _dirty = true;
    }

    private void activeProject_ProjectActivated(object sender, projectEventArgs e) {
      _projectId = -1;
      if (isVisible) {
        refresh();
      } else {
        _dirty = true;
      }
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
      if (_projectId == -1) {
        // The cast makes updateView use its cUpdateViewParam overload for the null argument. This
        // is the no-project case.
        panelActivityRessourceGanttView.updateView((cDwPanel.cUpdateViewParam)null);
      } else {
        if (getProjectIdList == null) {
          panelActivityRessourceGanttView.updateView(_projectId.ToString());
        } else {
          panelActivityRessourceGanttView.updateView(_projectId.ToString(), getProjectIdList());
        }
      }
      _dirty = false;
    }

    public override void beforeUnload() {
      // Removing the handler stops the activation event from refreshing, or keeping alive, a view
      // that has been unloaded.
      cActiveProject.ap.ProjectActivated -= activeProject_ProjectActivated;
      panelActivityRessourceGanttView.formClosing();
    }

    private void showFWarehouse() {
      cSwitchPanel.ShowFWarehouse.Invoke(this, objectT.none, null);
    }
  }
}
