/*
 * Host panel for a create-purchase-position panel that comes from the order connector. If the
 * connector returns null, the host stays empty. The field then stays null, which beforeUnload
 * tolerates.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Belmeza.OrderProcessing.Administration;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Main.Portal {

  public class cPanelCreatePurchasePosition : cPanelCenterBase {

    private Container components = null;
    private readonly cDwPanel _panelCreatePurchasePosition;

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(cPanelCreatePurchasePosition));
      this.SuspendLayout();
      //
      // cPanelCreatePurchasePosition
      //
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "cPanelCreatePurchasePosition";
      this.ResumeLayout(false);
    }

    public cPanelCreatePurchasePosition() {
      this.InitializeComponent();
      cDwPanel panel = cOrderConnect.iOrder.createPanelCreatePurchasePosition();
      if (panel == null) { return; }
      _panelCreatePurchasePosition = panel;

      this.SuspendLayout();
      panel.Name = "panelCreatePurchasePosition";
      panel.panelDefaultVisible = false;
      panel.Dock = DockStyle.Fill;
      // The host takes on the created panel's size, and the child then fills the host through
      // Dock.
      this.Size = panel.Size;
      this.Controls.Add(panel);
      this.ResumeLayout(false);
    }
    public override void beforeUnload() {
      // Null when the connector gave no panel.
      _panelCreatePurchasePosition?.formClosing();
    }
  }
}
