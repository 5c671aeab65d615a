/*
 * Hosts a portal contact panel that fills this area. It is created in init rather than in the
 * constructor, so it exists only once init has run. beforeUnload passes formClosing on to it if it
 * exists.
 */
namespace Belmeza.Main.Portal
{
    using Belmeza.Address.Portal;
    using Belmeza.Utility.ControlLib;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class cPanelContactList : cPanelCenterBase
    {
        private cPanelPortalContact _panelPortalContact;
        private IContainer components;

        public cPanelContactList()
        {
            this.InitializeComponent();
            _dirty = true;
        }

        protected override void init()
        {
            // The contact panel is built here, so _dirty is cleared at once and no separate
            // refresh is needed.
            this._panelPortalContact = new cPanelPortalContact { Dock = DockStyle.Fill };
            base.Controls.Add(this._panelPortalContact);
            _dirty = false;
        }

        public override void beforeUnload()
        {
            // Null when init never ran, in which case there is nothing to close.
            if (this._panelPortalContact != null)
            {
                this._panelPortalContact.formClosing();
            }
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(cPanelContactList));
            base.SuspendLayout();
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Name = "cPanelContactList";
            base.ResumeLayout(false);
        }
    }
}
