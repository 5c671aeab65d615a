/*
 * Portal view that hosts a contract-activities Gantt panel. The constructor initializes it with
 * the project id and id list. It then subscribes to item selection and to the global
 * project-activation event. Selection and activation update _projectId. If the view is visible, it
 * refreshes at once; otherwise it only sets _dirty. Choosing an item queues an action that opens
 * the contract view through cSwitchPanel. beforeUnload undoes both subscriptions before closing
 * the panel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Belmeza.Contract;
using Belmeza.Project;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Main.Portal {

  /// <summary>
  /// UserForm befindet sich in nicht sichtbarem Bereich der Sichtfelder und wird
  /// im Bedarfsfall eingeblendet
  /// </summary>
  internal class cPanelContractActivityPortalView : cPanelCenterBase {

    private int _projectId = -1;
    private Container components = null;
    private cPanelContractActivityGanttView panelActivityGanttView;

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(cPanelContractActivityPortalView));
      this.panelActivityGanttView = new Belmeza.Contract.cPanelContractActivityGanttView();
      this.SuspendLayout();
      //
      // panelActivityGanttView
      //
      this.panelActivityGanttView.AllowDrop = true;
      resources.ApplyResources(this.panelActivityGanttView, "panelActivityGanttView");
      this.panelActivityGanttView.BackColor = System.Drawing.SystemColors.Control;
      this.panelActivityGanttView.isPrintSettingGantt = false;
      this.panelActivityGanttView.Name = "panelActivityGanttView";
      this.panelActivityGanttView.panelDefaultVisible = false;
      this.panelActivityGanttView.readOnly = false;
      this.panelActivityGanttView.seedGantt = null;
      this.panelActivityGanttView.TabStop = false;
      //
      // cPanelContractActivityPortalView
      //
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.panelActivityGanttView);
      resources.ApplyResources(this, "$this");
      this.Name = "cPanelContractActivityPortalView";
      this.ResumeLayout(false);
    }

    public cPanelContractActivityPortalView(int selectedProjectId, string projectIdList) {
      this.InitializeComponent();
      _projectId = selectedProjectId;
      // The id list is used only here. refresh later passes just the project id.
      panelActivityGanttView.init(dw.whDb, ganttT.contractActivitiesPortal, selectedProjectId.ToString(), projectIdList, null);
      panelActivityGanttView.showItems();
      panelActivityGanttView.itemSelected += panelActivityGanttView_itemSelected;
      cActiveProject.ap.ProjectActivated += activeProject_ProjectActivated;
      _dirty = true;
    }

    private void panelActivityGanttView_itemSelected(int id, objectT objectType, int projectId, objectT projectObjectType) {
      Action showContractView = new Action(() => {
        // An id of -1 opens the contract view for the project alone, without activity details.
        // ShowContract may be unset, and then the action does nothing.
        cSwitchPanel.ShowContract?.Invoke(projectId, null, id == -1 ? null : new cSwitchPanel.cShowActivityDetails(id, objectType));
      });
      // The action goes to ShowFWarehouse together with this view, instead of being run directly.
      cSwitchPanel.ShowFWarehouse.Invoke(this, objectT.none, showContractView);
    }

    private void activeProject_ProjectActivated(object sender, projectEventArgs e) {
      // Activation resets to -1, so the next refresh takes the null-parameter branch.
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
        // The cast makes updateView use its cUpdateViewParam overload for the null value.
        panelActivityGanttView.updateView((cDwPanel.cUpdateViewParam)null);
      } else {
        panelActivityGanttView.updateView(_projectId.ToString());
      }
      _dirty = false;
    }

    public override void beforeUnload() {
      panelActivityGanttView.itemSelected -= panelActivityGanttView_itemSelected;
      cActiveProject.ap.ProjectActivated -= activeProject_ProjectActivated;
      panelActivityGanttView.formClosing();
    }
  }
}
