/*
 * Shows a link panel with a slide show, either for the current user or for shared entries filtered
 * on diaShow = 1; the shared variant is read-only. init sets up panelLink, fills it and starts the
 * slide show. refresh requeries the same source. save writes edits back, but only when the panel
 * is initialized and editable. formClosing and beforeUnload both save first, and beforeUnload then
 * tears panelLink down.
 */
namespace Belmeza.Main.Portal
{
    using Belmeza.Utility;
    using Belmeza.Utility.Basics;
    using Belmeza.Utility.ControlLib;
    using Belmeza.Utility.Info;
    using Belmeza.Utility.Notes;
    using System.ComponentModel;
    using System.Windows.Forms;

    internal class cPanelCommonInfo : cPanelCenterBase
    {
        private Container components;
        private cPanelLink panelLink;
        /// <summary>
        /// Fixed at construction. It decides whether init, refresh and the slide show use the
        /// current user's id or the shared, id-less query.
        /// </summary>
        private readonly bool _userSpecific;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(cPanelCommonInfo));
            this.panelLink = new cPanelLink();
            this.panelLink.BeginInit();
            base.SuspendLayout();
            this.panelLink.AllowDrop = true;
            resources.ApplyResources(this.panelLink, "panelLink");
            this.panelLink.Name = "panelLink";
            this.panelLink.textOrientation = Orientation.Vertical;
            this.panelLink.TabStop = false;
            base.AutoScaleMode = AutoScaleMode.Inherit;
            base.Controls.Add(this.panelLink);
            base.Name = "cPanelCommonInfo";
            resources.ApplyResources(this, "$this");
            this.panelLink.EndInit();
            base.ResumeLayout(false);
        }

        public cPanelCommonInfo(bool userSpecific)
        {
            this.InitializeComponent();
            this._userSpecific = userSpecific;
            // Shared content stays read-only, so save never writes it back.
            if (!this._userSpecific)
            {
                this.panelLink.readOnly = true;
            }
            _dirty = true;
        }

        public override void formClosing()
        {
            this.save();
            base.formClosing();
        }

        /// <summary>
        /// The null check makes a second call do nothing. Clearing _initialized after panelLink is
        /// nulled lets any later save stop at its first condition, so it never touches the missing
        /// panel.
        /// </summary>
        public override void beforeUnload()
        {
            if (this.panelLink != null)
            {
                this.save();
                this.panelLink.formClosing();
                this.panelLink.Dispose();
                this.panelLink = null;
                _initialized = false;
            }
        }

        protected override void save()
        {
            // _initialized is tested first, so save after beforeUnload, when panelLink is null,
            // returns before reading readOnly.
            if (_initialized && !this.panelLink.readOnly)
            {
                this.panelLink.save();
            }
        }

        protected override void init()
        {
            if (this._userSpecific)
            {
                // The user variant passes objectT.USER and fills and starts the show with
                // dw.userId(). The shared variant below passes (objectT)(-1) with the filter
                // "diaShow = 1" and uses the overloads without an id.
                this.panelLink.init(dw.whDb, objectT.USER, true, false, null, (noteTargetTypeT) (-1), null, false, true);
                int userId = dw.userId();
                this.panelLink.fill(userId, false, false);
                this.panelLink.diaShow.startShow(userId);
            }
            else
            {
                this.panelLink.init(dw.whDb, (objectT) (-1), true, true, "diaShow = 1", (noteTargetTypeT) (-1), null, false, true);
                this.panelLink.fill(false, false);
                this.panelLink.diaShow.startShow();
            }
        }

        protected override void refresh()
        {
            if (this._userSpecific)
            {
                this.panelLink.requery(dw.userId());
            }
            else
            {
                this.panelLink.requery();
            }
            // Cleared after every requery, so the panel counts as current until someone sets it
            // again.
            _dirty = false;
        }
    }
}
