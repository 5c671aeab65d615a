/*
 * Host panel for the project-management portal panel supplied by cPMConnect.iPM. The panel is
 * created and docked in the constructor, but its init waits until OnLoad. If no panel is returned,
 * the host stays empty and every later call on it is skipped.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Belmeza.PM;
using Belmeza.Utility;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Main.Portal {

  /// <summary>
  /// UserForm befindet sich in nicht sichtbarem Bereich der Sichtfelder und wird
  /// im Bedarfsfall eingeblendet
  /// </summary>
  internal class cPanelPM : cPanelCenterBase {

    private Container components = null;
    private readonly cDwPanelExternal _panelPortalPM;

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(cPanelPM));
      this.SuspendLayout();
      //
      // cPanelPM
      //
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "cPanelPM";
      this.ResumeLayout(false);
    }

    public cPanelPM() {
      this.InitializeComponent();
      cDwPanelExternal panel = cPMConnect.iPM.createPanelPortalPM();
      if (panel == null) { return; }
      _panelPortalPM = panel;
      this.SuspendLayout();
      panel.Name = "panelPortalPM";
      panel.panelDefaultVisible = false;
      panel.Dock = DockStyle.Fill;
      // The host takes the created panel's designed size, and the child then fills it.
      this.Size = panel.Size;
      this.Controls.Add(panel);
      this.ResumeLayout(false);
    }

    protected override void OnLoad(EventArgs e) {
      base.OnLoad(e);
      // Without a warehouse database, init is skipped and the panel stays uninitialized.
      if (dw.whDb == null) { return; }
      _panelPortalPM?.init(Array.Empty<object>());
    }
    public override void beforeUnload() {
      _panelPortalPM?.formClosing();
    }
  }
}
