/*
 * Portal view that hosts a service-activities Gantt panel from the service connector. The same
 * object is used through two types. The interface handles init, and the
 * cPanelActivityGanttViewBase base handles showing items, selection events, updates and closing.
 * If the connector returns null, the constructor returns before any subscription and without
 * setting _dirty. refresh and beforeUnload then do nothing. Otherwise selection and activation
 * update _projectId and refresh or set _dirty. Choosing an item hands ShowFWarehouse an action
 * that opens the service view.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Belmeza.Activity.Gantt;
using Belmeza.Project;
using Belmeza.Service;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Main.Portal {

  /// <summary>
  /// UserForm befindet sich in nicht sichtbarem Bereich der Sichtfelder und wird
  /// im Bedarfsfall eingeblendet
  /// </summary>
  internal class cPanelServiceActivityPortalView : cPanelCenterBase {

    private int _projectId = -1;
    private Container components = null;
    /// <summary>
    /// Null when the connector returned no panel. Every use is guarded or cast back to
    /// cPanelActivityGanttViewBase.
    /// </summary>
    private readonly IPanelServiceActivityGanttView _panelActivityGanttView;

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(cPanelServiceActivityPortalView));
      this.SuspendLayout();
      //
      // cPanelServiceActivityPortalView
      //
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      resources.ApplyResources(this, "$this");
      this.Name = "cPanelServiceActivityPortalView";
      this.ResumeLayout(false);
    }

    internal cPanelServiceActivityPortalView(int selectedProjectId, string projectIdList) {
      this.InitializeComponent();
      _projectId = selectedProjectId;
      // A non-null result that is not a cPanelActivityGanttViewBase throws InvalidCastException
      // here. A null result passes the cast and is caught just below.
      cPanelActivityGanttViewBase panel = (cPanelActivityGanttViewBase)cServiceConnect.iService.createPanelServiceActivityGanttViewForPortal();
      if (panel == null) { return; }
      // The second cast requires the object to implement IPanelServiceActivityGanttView as well.
      _panelActivityGanttView = (IPanelServiceActivityGanttView)panel;
      this.SuspendLayout();
      panel.AllowDrop = true;
      panel.BackColor = System.Drawing.SystemColors.Control;

      panel.Name = "panelActivityGanttView";
      panel.panelDefaultVisible = false;
      panel.TabStop = false;
      // The panel is sized to the host and anchored on all sides instead of docked, so it follows
      // the host's later resizes.
      panel.Size = this.Size;
      panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.Controls.Add(panel);
      this.ResumeLayout(false);

      // init goes through the interface, while showItems and the event use the base-class
      // reference.
      _panelActivityGanttView.init(dw.whDb, ganttT.serviceActivitiesPortal, selectedProjectId.ToString(), projectIdList, null);
      panel.showItems();
      panel.itemSelected += panelActivityGanttView_itemSelected;
      cActiveProject.ap.ProjectActivated += activeProject_ProjectActivated;
      _dirty = true;
    }

    private void panelActivityGanttView_itemSelected(int id, Belmeza.Utility.Basics.objectT objectType, int projectId, Belmeza.Utility.Basics.objectT projectObjectType) {
      Action showServiceView = new Action(() => {
        // An id of -1 opens the service view for the project alone. ShowService may be unset, and
        // then nothing opens.
        cSwitchPanel.ShowService?.Invoke(projectId, null, id == -1 ? null : new cSwitchPanel.cShowActivityDetails(id, objectType));
      });
      cSwitchPanel.ShowFWarehouse.Invoke(this, Belmeza.Utility.Basics.objectT.none, showServiceView);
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
      // Without a panel, _dirty is left unchanged.
      if (_panelActivityGanttView == null) { return; }
      if (_projectId == -1) {
        ((cPanelActivityGanttViewBase)_panelActivityGanttView).updateView((cDwPanel.cUpdateViewParam)null);
      } else {
        ((cPanelActivityGanttViewBase)_panelActivityGanttView).updateView(_projectId.ToString());
      }
      _dirty = false;
    }

    public override void beforeUnload() {
      // The constructor subscribes only once a panel exists, so leaving out unsubscribing for a
      // null panel keeps the two in balance.
      if (_panelActivityGanttView == null) { return; }
      ((cPanelActivityGanttViewBase)_panelActivityGanttView).itemSelected -= panelActivityGanttView_itemSelected;
      cActiveProject.ap.ProjectActivated -= activeProject_ProjectActivated;
      ((cPanelActivityGanttViewBase)_panelActivityGanttView).formClosing();
    }
  }
}
