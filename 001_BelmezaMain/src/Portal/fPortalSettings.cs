/*
 * Dialog for the portal footer settings. The constructor reads the height and two colors from
 * dw.dwSetting into the controls, and cmdOK_Click writes them back before the OK result closes the
 * form. A stored height of 0 means automatic height, shown as a checked box with the up-down
 * disabled. start shows the dialog and reports whether it ended with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Belmeza.Utility.ControlLib;
using Belmeza.Utility;
using Belmeza.Utility.Basics;

namespace Belmeza.Main.Portal
{
    public class fPortalSettings : fDwForm
    {
        private IContainer components;

        public fPortalSettings()
            : base()
        {
            InitializeComponent();

            if (DesignMode)
                return;

            // Werte setzen
            try
            {
                // Any failure in this block is swallowed and skips the remaining lines, leaving
                // those controls at their designer defaults.
                System.Int32 n = dw.dwSetting.Int(settingT.portal_floorFooter);

                // The up-down cannot show 0, so the value is raised to its Minimum. A stored 0
                // shows 50 with the box checked, and a stored 120 shows 120.
                this.upDownFooterHeight.Value = Math.Max(n, this.upDownFooterHeight.Minimum);
                this.chkFooterHeightAuto.Checked = (n == 0);

                this.colorTextFooter.SelectedArgb = dw.dwSetting.Int(settingT.portal_floorFooterTextColor);
                this.colorBackgroundFooter.SelectedArgb = dw.dwSetting.Int(settingT.portal_floorFooterBackgroundColor);
            }
            catch { }
        }
    
        private void chkFooterHeightAuto_CheckedChanged(object sender, EventArgs e)
        {
            this.upDownFooterHeight.Enabled = !this.chkFooterHeightAuto.Checked;
        }

        /// <summary>
        /// Saves 0 when automatic height is chosen, so the up-down value is discarded in that case.
        /// Cancel saves nothing.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Einstellungen speichern
            dw.dwSetting[settingT.portal_floorFooter] = this.chkFooterHeightAuto.Checked ? 0m : this.upDownFooterHeight.Value;
            dw.dwSetting[settingT.portal_floorFooterTextColor] = this.colorTextFooter.SelectedArgb;
            dw.dwSetting[settingT.portal_floorFooterBackgroundColor] = this.colorBackgroundFooter.SelectedArgb;
        }


        /// <summary>
        /// The using block disposes the form after the dialog closes. Errors are reported and count
        /// as not confirmed.
        /// </summary>
        internal static bool start(IWin32Window owner)
        {
            try
            {
                using (fPortalSettings form = new fPortalSettings())
                    return form.ShowDialog(owner) == DialogResult.OK;
            }
            catch (Exception ex)
            {
                cDwMsg.error(rscMessages.fPortalSettings_error, ex);
                return false;
            }
        }

        #region [ Windows Form Designer generated code ]

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        ///<summary>
        ///Required method for Designer support - do not modify 
        ///the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Belmeza.Main.Portal.fPortalSettings));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.chkFooterHeightAuto = new Belmeza.Utility.ControlLib.cDwCheckBox();
            this.cmdOK = new Belmeza.Utility.ControlLib.cDwButton();
            this.cmdCancel = new Belmeza.Utility.ControlLib.cDwButton();
            this.upDownFooterHeight = new Belmeza.Utility.ControlLib.cDwNumericUpDown();
            this.colorTextFooter = new Belmeza.Utility.ControlLib.cDwColorButton();
            this.colorBackgroundFooter = new Belmeza.Utility.ControlLib.cDwColorButton();
            ((System.ComponentModel.ISupportInitialize)(this.upDownFooterHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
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
            // chkFooterHeightAuto
            // 
            resources.ApplyResources(this.chkFooterHeightAuto, "chkFooterHeightAuto");
            this.chkFooterHeightAuto.Name = "chkFooterHeightAuto";
            this.chkFooterHeightAuto.NullableCheckState = ((object)(System.Windows.Forms.CheckState.Unchecked));
            this.chkFooterHeightAuto.UseVisualStyleBackColor = true;
            this.chkFooterHeightAuto.CheckedChanged += new System.EventHandler(this.chkFooterHeightAuto_CheckedChanged);
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.Name = "cmdCancel";
            // 
            // upDownFooterHeight
            // 
            resources.ApplyResources(this.upDownFooterHeight, "upDownFooterHeight");
            this.upDownFooterHeight.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.upDownFooterHeight.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.upDownFooterHeight.Name = "upDownFooterHeight";
            this.upDownFooterHeight.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // colorTextFooter
            // 
            resources.ApplyResources(this.colorTextFooter, "colorTextFooter");
            this.colorTextFooter.Name = "colorTextFooter";
            this.colorTextFooter.SelectedArgb = -8355712;
            this.colorTextFooter.SelectedColor = System.Drawing.Color.Gray;
            // 
            // colorBackgroundFooter
            // 
            resources.ApplyResources(this.colorBackgroundFooter, "colorBackgroundFooter");
            this.colorBackgroundFooter.Name = "colorBackgroundFooter";
            this.colorBackgroundFooter.SelectedArgb = -8355712;
            this.colorBackgroundFooter.SelectedColor = System.Drawing.Color.Gray;
            // 
            // fPortalSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.colorBackgroundFooter);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.chkFooterHeightAuto);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.upDownFooterHeight);
            this.Controls.Add(this.colorTextFooter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.minimumClientSize = new System.Drawing.Size(-16, -34);
            this.Name = "fPortalSettings";
            ((System.ComponentModel.ISupportInitialize)(this.upDownFooterHeight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion

        private Belmeza.Utility.ControlLib.cDwColorButton colorTextFooter;
        /// <summary>
        /// Its designer limits are 50 to 300.
        /// </summary>
        private Belmeza.Utility.ControlLib.cDwNumericUpDown upDownFooterHeight;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private Belmeza.Utility.ControlLib.cDwCheckBox chkFooterHeightAuto;
        private Belmeza.Utility.ControlLib.cDwButton cmdOK;
        private Belmeza.Utility.ControlLib.cDwButton cmdCancel;
        private Belmeza.Utility.ControlLib.cDwColorButton colorBackgroundFooter;
    }
}
