/*
 * Shows a program list inside a center panel and keeps it current. init prepares the list, queries
 * it once and subscribes to the static fProgramSetup.refreshDisplay event, whose handler
 * re-queries through refresh. OnUnload removes that subscription, and beforeUnload passes the
 * closing notice on to the list.
 */
using Belmeza.Utility.ControlLib;
using Belmeza.Utility;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Belmeza.Main.Portal
{
    internal class cPanelProgramStart : cPanelCenterBase
    {
        private cPanelProgramList panelProgramList;
        private readonly System.ComponentModel.IContainer components;

        public cPanelProgramStart()
            : base()
        {
            this.InitializeComponent();
            this._dirty = true;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cPanelProgramStart));
            this.panelProgramList = new Belmeza.Main.Portal.cPanelProgramList();
            this.SuspendLayout();
            // 
            // panelProgramList
            // 
            resources.ApplyResources(this.panelProgramList, "panelProgramList");
            this.panelProgramList.Name = "panelProgramList";
            // 
            // cPanelProgramStart
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelProgramList);
            this.Name = "cPanelProgramStart";
            this.ResumeLayout(false);

        }

        public override void beforeUnload()
        {
            this.panelProgramList.formClosing();
        }

        protected override void init()
        {
            this.panelProgramList.init(true);
            this.panelProgramList.requery();
            fProgramSetup.refreshDisplay += new EventHandler(fProgramSetup_refreshDisplay);
        }

        void fProgramSetup_refreshDisplay(object sender, EventArgs e)
        {
            this.refresh();
        }

        protected override void refresh()
        {
            this.panelProgramList.requery();
        }

        protected override void OnUnload(EventArgs e)
        {
            // Removing with a new delegate works because delegates compare equal by target and
            // method. Without this line the static event would keep a reference to this panel
            // after it is unloaded.
            fProgramSetup.refreshDisplay -= new EventHandler(fProgramSetup_refreshDisplay);
            base.OnUnload(e);
        }

        internal delegate void ProjectSelectedEventHandler(object sender, cPanelCenterBase.ProjectSelectedArgs e);


    }
}
