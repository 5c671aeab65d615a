/*
 * Portal view that hosts a project-activities Gantt panel. The constructor loads the panel with
 * the warehouse database, the given project id and the given id list. It then subscribes to the
 * panel's item selection and to the global project-activation event. Selection and activation
 * update _projectId. If the view is visible, it refreshes at once; otherwise it only sets _dirty.
 * Each refresh asks the optional delegate for the current project id list. beforeUnload removes
 * both subscriptions. Without that, the activation event keeps a reference to this view.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Belmeza.Activity.dwActivity;
using Belmeza.Activity.Gantt;
using Belmeza.Project;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Main.Portal {

  /// <summary>
  /// UserForm befindet sich in nicht sichtbarem Bereich der Sichtfelder und wird
  /// im Bedarfsfall eingeblendet
  /// </summary>
  internal class cPanelActivityPortalView : cPanelCenterBase {

    private int _projectId = -1;
    private Container components = null;
    private cPanelActivityGanttView panelActivityGanttView;
    private cSwitchPanel.dlgGetString _getProjectIdList;

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(cPanelActivityPortalView));
      this.panelActivityGanttView = new Belmeza.Activity.Gantt.cPanelActivityGanttView();
      this.SuspendLayout();
      //
      // panelActivityGanttView
      //
      this.panelActivityGanttView.AllowDrop = true;
      resources.ApplyResources(this.panelActivityGanttView, "panelActivityGanttView");
      this.panelActivityGanttView.BackColor = System.Drawing.SystemColors.Control;
      this.panelActivityGanttView.isPrintSettingGantt = false;
      this.panelActivityGanttView.Name = "panelActivityGanttView";
      this.panelActivityGanttView.readOnly = false;
      this.panelActivityGanttView.seedGantt = null;
      this.panelActivityGanttView.TabStop = false;
      //
      // cPanelActivityPortalView
      //
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panelActivityGanttView);
      this.Name = "cPanelActivityPortalView";
      this.ResumeLayout(false);
    }

    public cPanelActivityPortalView(int selectedProjectId, string projectIdList) {
      this.InitializeComponent();
      _projectId = selectedProjectId;
      panelActivityGanttView.init(dw.whDb, ganttT.projectActivitiesPortal, selectedProjectId.ToString(), projectIdList, null);
      panelActivityGanttView.showItems();
      panelActivityGanttView.itemSelected += panelActivityGanttView_itemSelected;
      cActiveProject.ap.ProjectActivated += activeProject_ProjectActivated;
      _dirty = true;
    }

    /// <summary>
    /// Set-only property. Until it is assigned, refresh passes null as the id list.
    /// </summary>
    public cSwitchPanel.dlgGetString getProjectIdList {
      set { _getProjectIdList = value; }
    }

    private void panelActivityGanttView_itemSelected(int id, objectT objectType, int projectId, objectT projectObjectType) {
      // The action is handed to ShowFWarehouse below instead of being run here. A row whose
      // objectType is none opens the project itself. Any other row opens the activity details,
      // with projectId set as the project to activate.
      Action showActivityView = new Action(() => {
        if (cSwitchPanel.ShowActivity != null) {
          if (objectType == objectT.none) {
            cSwitchPanel.ShowProject.Invoke(projectId, null, null);
          } else {
            cSwitchPanel.cShowActivityDetails o = new cSwitchPanel.cShowActivityDetails(id, objectType);
            o.activateProjectId = projectId;
            cSwitchPanel.ShowActivity.Invoke(o);
          }
        }
      });
      cSwitchPanel.ShowFWarehouse.Invoke(this, objectT.none, showActivityView);
    }

    private void activeProject_ProjectActivated(object sender, projectEventArgs e) {
      // Activating a project resets the selection to -1. refresh then passes the string "-1" as
      // the id.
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
      // For example, project 42 with no delegate assigned gives updateView("42", null).
      panelActivityGanttView.updateView(_projectId.ToString(), _getProjectIdList?.Invoke());
      _dirty = false;
    }

    public override void beforeUnload() {
      // Unsubscribes before formClosing, so no selection or activation handler reaches a panel
      // that is closing.
      panelActivityGanttView.itemSelected -= panelActivityGanttView_itemSelected;
      cActiveProject.ap.ProjectActivated -= activeProject_ProjectActivated;
      panelActivityGanttView.formClosing();
    }
  }
}
