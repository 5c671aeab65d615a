/*
 * Builds the help menu, whose entries open dialogs, the license manager, a support mail, the log,
 * tutorials and web pages. Every instance is built by the constructor that takes a parent item; it
 * runs the private constructor first to load the designer items and drop the remote-support entry
 * when its check fails. With a parent item, the entries are handed to that item, and the log entry
 * is refreshed both on this menu's Opening and on the parent's DropDownOpening. Without one, a
 * separator plus settings and user-admin submenus are appended instead. fDwAppQR is a modal dialog
 * showing a QR code for an app download link.
 */
using Belmeza.Outlook;
using Belmeza.PM;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;
using Belmeza.Utility.Drawing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Remoting.Channels;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Belmeza.Main
{
    internal partial class cHelpContextMenu : cDwContextMenuStrip
    {
        /// <summary>
        /// private to force use of constructor with parameter. (designer fails, but we don'T care)
        /// </summary>
        private cHelpContextMenu()
        {
            InitializeComponent();

            // When the call with true returns false, the entry is removed from Items, so it stays
            // hidden for this instance's whole lifetime.
            if (!Belmeza.Utility.dw.runTeamviewer(true)) this.Items.Remove(mmiTeamviewer); // ggf. TeamViewer-Eintrag ausblenden
        }

        internal cHelpContextMenu(IDwMenuItem mmiHelpMain)
            : this()
        {
            // A null parent means the menu is used on its own. It appends the extra submenus and
            // returns early, so no DropDownOpening hook is set and the log entry is refreshed only
            // by OnOpening.
            if (mmiHelpMain == null)
            {
                base.addSeparator(null, false);
                this.Items.Add(new cSettingContextMenu());
                this.Items.Add(new cUserContextMenu());
                return;
            }

            // The initial prepareContextMenu call then sets the log entry's state before the
            // entries are first shown.
            mmiHelpMain.addRange(this, null, false);

            prepareContextMenu();

            // Refreshes the log entry each time the parent item's drop-down opens, which covers
            // display through the parent rather than through this menu's own Opening.
            mmiHelpMain.DropDownOpening += new EventHandler((object sender, EventArgs e) => prepareContextMenu());
        }

        protected override void OnOpening(CancelEventArgs e)
        {
            // State is updated before base.OnOpening raises the Opening event, so any handlers see
            // the current log status.
            prepareContextMenu();
            base.OnOpening(e);
        }

        private void prepareContextMenu()
        {
            bool logActive = Belmeza.Utility.Basics.cErrLog.logActive;
            mmiStartLog.Checked = logActive;
            // While logging is active, the entry is checked and relabelled to show the log,
            // matching the switch in mmiStartLog_Click.
            if (logActive) mmiStartLog.Text = rscMainCaptions.mmiStartLog_showLog;
        }

        #region control event handlers

        private void mmiHelpInfo_Click(object sender, EventArgs e)
        {
            fAboutCollect.start(this);
        }

        private void mmiDwScanInfo_Click(object sender, EventArgs e)
        {
            fDwAppQR.start(this);
        }

        private void mmiHelpHelp_Click(object sender, EventArgs e)
        {
            cDwHelp.showHelp(this);
        }

        private void mmiLicense_Click(object sender, EventArgs e)
        {
            dw.userRights().startLicenseManager(this);
        }

        private void mmiMailAtSupport_Click(object sender, EventArgs e)
        {
            StringBuilder msg = new StringBuilder();
            msg.AppendLine(rscMainMessages.cHelpContextMenu_mailAtSupport);
            msg.AppendLine();
            msg.AppendLine("-------- Supportinformation --------");
            msg.AppendLine();
            msg.AppendLine(cSupportInfo.collectSupportInfo());

            // The sender is cast to cDwToolStripMenuItem to use its owner as the mail window's
            // owner. The body is the localized intro, a blank line, a header line, another blank
            // line and the collected support info. The trace files are passed as attachments.
            OutlookTools.cOutlook.createMail(((cDwToolStripMenuItem)sender).owner, Utility.dw.dw_support_mail, null, @"Supportanfrage: ", null, msg.ToString(), cErrLog.traceFileNames);
        }

        private void mmiTeamviewer_Click(object sender, EventArgs e)
        {
            Belmeza.Utility.dw.runTeamviewer(false);
        }

        private void mmiStartLog_Click(object sender, EventArgs e)
        {
            // The first click starts plain-text logging and records that it began mid-run. Later
            // clicks, with logging active, show the log.
            if (cErrLog.logActive) cErrLog.showLog();
            else
            {
                cErrLog.start(null, cErrLog.LogType.plainText);
                cDwMsg.writeLine("Logging started by user while program already running");
            }
        }

        private void mmiUpdateTutorials_Click(object sender, EventArgs e)
        {
            Help.fUpdateTutorials.start(this);
        }

        private void mmiBelvaLiaDe_Click(object sender, EventArgs e)
        {
            cExternalProgram.openFileOrUrl("https://www.vendor.example");
        }

        private void mmiShowTutorials_Click(object sender, EventArgs e)
        {
            cPMConnect.iPM.showPMinPortal(sIdOt.Empty);
        }

        private void mmiWebContact_Click(object sender, EventArgs e)
        {
            cExternalProgram.openFileOrUrl("https://www.vendor.example/kontakt/");
        }

        #endregion
    }

    /// <summary>
    /// Submenu with two entries that open user and user-group administration, each passing the
    /// item's owner as the parent window.
    /// </summary>
    internal class cUserContextMenu : cDwToolStripMenuItem
    {
        internal cUserContextMenu()
        {
            InitializeComponent();
        }

        private void mciUserAdmin_Click(object sender, EventArgs e)
        {
            dw.userRights().openUserAdmin(owner);
        }

        private void mciUserGroupAdmin_Click(object sender, EventArgs e)
        {
            dw.userRights().openUserGroupAdmin(owner);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cUserContextMenu));
            this.mciUserAdmin = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
            this.mciUserGroupAdmin = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
            // 
            // mciUserAdmin
            // 
            this.mciUserAdmin.Name = "mciUserAdmin";
            resources.ApplyResources(this.mciUserAdmin, "mciUserAdmin");
            this.mciUserAdmin.Click += new System.EventHandler(this.mciUserAdmin_Click);
            // 
            // mciUserGroupAdmin
            // 
            this.mciUserGroupAdmin.Name = "mciUserGroupAdmin";
            resources.ApplyResources(this.mciUserGroupAdmin, "mciUserGroupAdmin");
            this.mciUserGroupAdmin.Click += new System.EventHandler(this.mciUserGroupAdmin_Click);
            // 
            // cUserContextMenu
            // 
            this.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mciUserAdmin,
            this.mciUserGroupAdmin});
            resources.ApplyResources(this, "$this");
        }

        private cDwToolStripMenuItem mciUserAdmin;
        private cDwToolStripMenuItem mciUserGroupAdmin;
    }

    /// <summary>
    /// Form, welches QR-Code zur DW.scan App anzeigt
    /// 
    /// </summary>
    public class fDwAppQR : fDwForm
    {
        /// <summary>
        /// The header keeps its font family but is set to size 15.
        /// </summary>
        public fDwAppQR()
        {
            this.InitializeComponent();

            // Label Schriftgröße einstellen.
            float size = 15f;
            lblHeader.Font = new Font(lblHeader.Font.FontFamily, size);


            // QR-Code
            // (aus dem Testprogram kopiert)
            TXTextControl.Barcode.TXBarcodeControl control = new TXTextControl.Barcode.TXBarcodeControl();
            
            string downloadLink = "https://downloads.vendor.example/downloads/scan/3.1/scan.apk";
            
            // The QR control encodes the download link, and UpperTextLength is set to the link's
            // length. The same link is shown in lblLink, whose click handler opens lblLink.Text.
            control.BarcodeType = TXTextControl.Barcode.BarcodeType.QR2;
            control.UpperTextLength = downloadLink.Length;
            control.Text = downloadLink;

            lblLink.Text = downloadLink;
            
            this.panelQR.Controls.Add(control);
        }



        #region Methoden

        /// <summary>
        /// Anzeigen
        /// </summary>
        internal static void start(IWin32Window owner)
        {
            // ShowDialog blocks until the dialog closes, and the using block then disposes the
            // form.
            using (fDwAppQR appQR = new fDwAppQR())
            {
                appQR.ShowDialog(owner);
            }
        }

        #endregion

        #region Control-EventHandlers

        private void lblLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            cExternalProgram.openUrl(lblLink.Text);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            cExternalProgram.openUrl(@"https://www.vendor.example/news/news-detail/news/verladekontrolle/");
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fDwAppQR));
            this.panelQR = new Belmeza.Utility.ControlLib.cDwPanel2();
            this.lblHeader = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblLink = new System.Windows.Forms.LinkLabel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelQR
            // 
            resources.ApplyResources(this.panelQR, "panelQR");
            this.panelQR.Name = "panelQR";
            // 
            // lblHeader
            // 
            resources.ApplyResources(this.lblHeader, "lblHeader");
            this.lblHeader.Name = "lblHeader";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Belmeza.Main.Properties.Resources.zebra_photo;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // lblLink
            // 
            resources.ApplyResources(this.lblLink, "lblLink");
            this.lblLink.Name = "lblLink";
            this.lblLink.TabStop = true;
            this.lblLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblLink_LinkClicked);
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // fDwAppQR
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.lblLink);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.panelQR);
            this.Name = "fDwAppQR";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private Belmeza.Utility.ControlLib.cDwPanel2 panelQR;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.LinkLabel lblLink;
        private System.Windows.Forms.LinkLabel linkLabel1;
    }
}
