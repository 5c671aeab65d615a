/*
 * Host for the warehouse shop panel. The connector creates it lazily in init, using the two
 * project-id delegates handed to the internal constructor. After init, project selection stores
 * the id, and refresh passes it to the panel's fill. If the view is not visible, selection only
 * sets _dirty. If the connector returns null, the host stays empty and fill and formClosing are
 * skipped.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Belmeza.Database;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;
using Belmeza.Warehouse;

namespace Belmeza.Main.Portal {
  internal class cPanelWhShop : cPanelCenterBase {

    private cDwPanelExternal _panelWhShop;
    private int _projectId = -1;
    private cSwitchPanel.dlgGetProjectIds _getProjectIds;
    private cSwitchPanel.dlgGetString _getProjectIdList;
    private Container components = null;

    /// <summary>
    /// Leaves both delegates null and does not set _dirty, so a later init passes null for each
    /// delegate.
    /// </summary>
    public cPanelWhShop() {
      InitializeComponent();
    }
    internal cPanelWhShop(cSwitchPanel.dlgGetProjectIds getProjectIds, cSwitchPanel.dlgGetString getProjectIdList)
        : this() {
      _getProjectIds = getProjectIds;
      _getProjectIdList = getProjectIdList;
      _dirty = true;
    }

    protected override void init() {
      cDwPanelExternal panel = cWarehouseConnect.iWarehouse.createPanelWhShop(_getProjectIds, _getProjectIdList);
      // Both delegates are cleared right after the factory call, whether or not a panel came back.
      // A second init would pass null for both.
      _getProjectIds = null;
      _getProjectIdList = null;
      if (panel == null) { return; }
      _panelWhShop = panel;
      this.SuspendLayout();
      panel.Name = "panelPortalWhMaterial";
      panel.panelDefaultVisible = false;
      panel.Dock = DockStyle.Fill;
      this.Size = panel.Size;
      this.Controls.Add(panel);
      this.ResumeLayout(false);
      // init is called only after the panel is docked and added.
      panel.init();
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
      // _projectId stays -1 until the first ProjectSelected. This refresh leaves _dirty as it is.
      _panelWhShop?.fill(_projectId);
    }

    public override void beforeUnload() {
      // _panelWhShop is null while init has not run or when the connector gave no panel.
      if (_panelWhShop != null) {
        _panelWhShop.formClosing();
      }
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cPanelWhShop));
      this.SuspendLayout();
      //
      // cPanelWhShop
      //
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "cPanelWhShop";
      this.ResumeLayout(false);
    }

    #endregion
  }
}
