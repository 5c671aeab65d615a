/*
 * Hosts a help-desk panel that is obtained from cServiceConnect.iService in init and fills this
 * area. When the service returns null, nothing is added and _dirty stays true.
 */
namespace Belmeza.Main.Portal
{
    using Belmeza.Service;
    using Belmeza.Utility.ControlLib;
    using System.ComponentModel;
    using System.Windows.Forms;

    internal class cPanelServiceHelpDesk : cPanelCenterBase
    {
        private cDwPanel _panelHelpdesk;
        private readonly Container components;

        public cPanelServiceHelpDesk()
        {
            this.InitializeComponent();
            _dirty = true;
        }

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(cPanelServiceHelpDesk));
            base.SuspendLayout();
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Name = "cPanelServiceHelpDesk";
            base.ResumeLayout(false);
        }

        protected override void init()
        {
            cDwPanel panel = cServiceConnect.iService.createPanelHelpdesk();
            if (panel != null)
            {
                this._panelHelpdesk = panel;
                // Layout is suspended while the panel's settings are applied and it is added, so
                // only one layout pass follows.
                base.SuspendLayout();
                panel.Name = "panelHelpdesk";
                panel.panelDefaultVisible = false;
                panel.Dock = DockStyle.Fill;
                // This panel takes the created panel's size before adding it, and Dock Fill then
                // sizes the child to this panel.
                base.Size = panel.Size;
                base.Controls.Add(panel);
                base.ResumeLayout(false);
                // Cleared only when a panel was created, so a null result leaves the panel marked
                // dirty.
                _dirty = false;
            }
        }
    }
}
