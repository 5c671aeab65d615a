/*
 * Host panel for the current-user portal panel built by cPanelCurrentUserDynamic. If no panel is
 * returned, the host stays empty. Otherwise the child is sized to the client area, anchored on all
 * four sides, added, and only then initialized with an empty argument array. beforeUnload closes
 * it if it exists.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Belmeza.User.License;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Main.Portal {

  /// <summary>
  /// UserForm befindet sich in nicht sichtbarem Bereich der Sichtfelder und wird
  /// im Bedarfsfall eingeblendet
  /// </summary>
  internal class cPanelCurrentUser : cPanelCenterBase {

    private Container components = null;
    private readonly cDwPanelExternal _panelPortalCurrentUser;

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(cPanelCurrentUser));
      this.SuspendLayout();
      //
      // cPanelCurrentUser
      //
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "cPanelCurrentUser";
      this.ResumeLayout(false);
    }

    public cPanelCurrentUser() {
      this.InitializeComponent();
      cDwPanelExternal panel = cPanelCurrentUserDynamic.createPanelPortalCurrentUser();
      if (panel == null) { return; }
      _panelPortalCurrentUser = panel;
      this.SuspendLayout();
      panel.Name = "cPanelCurrentUser";
      panel.panelDefaultVisible = false;
      // Anchoring on all sides instead of docking keeps the child's margins to the host's client
      // area as the host resizes.
      panel.Size = ClientRectangle.Size;
      panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.Controls.Add(panel);
      this.ResumeLayout(false);
      // init runs after the panel is added to Controls, with no arguments.
      panel.init(Array.Empty<object>());
    }

    public override void beforeUnload() {
      _panelPortalCurrentUser?.formClosing();
    }
  }
}
