/*
 * Hosts a mail view whose viewType is fixed by the constructor. There is no init; refresh does all
 * the work, and only while this panel is visible. When the current view reports that it is no
 * longer alive, refresh closes, removes and disposes it, then builds a fresh view with the same
 * viewType.
 */
namespace Belmeza.Main.Portal
{
    using Belmeza.OutlookTools;
    using Belmeza.Utility.ControlLib;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal class cPanelMailbox : cPanelCenterBase
    {
        private Container components;
        /// <summary>
        /// Copied onto every mail view that refresh creates, including replacements for views that
        /// are no longer alive.
        /// </summary>
        private readonly cPanelMailView.viewT _viewType;
        private cPanelMailView _panelMailview;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(cPanelMailbox));
            base.SuspendLayout();
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Name = "cPanelMailbox";
            base.ResumeLayout(false);
        }

        public cPanelMailbox(cPanelMailView.viewT viewType)
        {
            this.InitializeComponent();
            this._viewType = viewType;
            _dirty = true;
        }

        protected override void refresh()
        {
            // While hidden, refresh does nothing, so the first mail view is built on the first
            // refresh that runs while the panel is visible.
            if (base.Visible)
            {
                // The dead view is closed, taken out of Controls, disposed and nulled, in that
                // order. Nulling it is what makes the next block build a replacement.
                if ((this._panelMailview != null) && !this._panelMailview.alive)
                {
                    this._panelMailview.formClosing();
                    base.Controls.Remove(this._panelMailview);
                    this._panelMailview.Dispose();
                    this._panelMailview = null;
                }
                if (this._panelMailview == null)
                {
                    this._panelMailview = new cPanelMailView();
                    this._panelMailview.AllowDrop = true;
                    this._panelMailview.Dock = DockStyle.Fill;
                    this._panelMailview.Location = new Point(0, 0);
                    this._panelMailview.Name = "panelMailview";
                    // With Dock set to Fill, the parent's layout overrides this size and the
                    // location; they only apply until the first layout pass.
                    this._panelMailview.Size = new Size(1036, 782);
                    this._panelMailview.TabIndex = 1;
                    this._panelMailview.TabStop = false;
                    this._panelMailview.viewType = this._viewType;
                    base.Controls.Add(this._panelMailview);
                }
            }
        }
    }
}
