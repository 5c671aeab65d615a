namespace Belmeza.Main.Help
{
    partial class fUpdateTutorials
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fUpdateTutorials));
            this.cmdOk = new Belmeza.Utility.ControlLib.cDwButton();
            this.txtTutorialFolder = new Belmeza.Utility.ControlLib.cDwTextBox();
            this.cmdSelectTutorialFolder = new Belmeza.Utility.ControlLib.cDwButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtLogin = new Belmeza.Utility.ControlLib.cDwTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPassword = new Belmeza.Utility.ControlLib.cDwTextBox();
            this.chkSavePassword = new Belmeza.Utility.ControlLib.cDwCheckBox();
            this.cDwStatusStrip1 = new Belmeza.Utility.ControlLib.cDwStatusStrip();
            this.statusBar = new System.Windows.Forms.ToolStripProgressBar();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblPMName = new System.Windows.Forms.ToolStripStatusLabel();
            this.grpTutorials = new Belmeza.Utility.ControlLib.cDwGroupBox();
            this.chkUpdateTutorials = new Belmeza.Utility.ControlLib.cDwCheckBox();
            this.grpTemplates = new Belmeza.Utility.ControlLib.cDwGroupBox();
            this.chkUpdateTemplates = new Belmeza.Utility.ControlLib.cDwCheckBox();
            this.txtTemplateFolder = new Belmeza.Utility.ControlLib.cDwTextBox();
            this.cmdSelectTemplateFolder = new Belmeza.Utility.ControlLib.cDwButton();
            this.label4 = new System.Windows.Forms.Label();
            this.grpFairInfo = new Belmeza.Utility.ControlLib.cDwGroupBox();
            this.chkUpdateFairInfo = new Belmeza.Utility.ControlLib.cDwCheckBox();
            this.txtDwfiFile = new Belmeza.Utility.ControlLib.cDwTextBox();
            this.cmdSelectDwFiFile = new Belmeza.Utility.ControlLib.cDwButton();
            this.label5 = new System.Windows.Forms.Label();
            this.grpLogin = new Belmeza.Utility.ControlLib.cDwGroupBox();
            this.cmdCancel = new Belmeza.Utility.ControlLib.cDwButton();
            this.passwordEye = new Belmeza.Utility.ControlLib.cPasswordEye();
            ((System.ComponentModel.ISupportInitialize)(this.txtTutorialFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
            this.cDwStatusStrip1.SuspendLayout();
            this.grpTutorials.SuspendLayout();
            this.grpTemplates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTemplateFolder)).BeginInit();
            this.grpFairInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDwfiFile)).BeginInit();
            this.grpLogin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.passwordEye)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.cmdOk, "cmdOk");
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // txtTutorialFolder
            // 
            this.txtTutorialFolder.defaultText = null;
            resources.ApplyResources(this.txtTutorialFolder, "txtTutorialFolder");
            this.txtTutorialFolder.Name = "txtTutorialFolder";
            this.txtTutorialFolder.ReadOnly = true;
            // 
            // cmdSelectTutorialFolder
            // 
            this.cmdSelectTutorialFolder.fixedReadOnly = false;
            resources.ApplyResources(this.cmdSelectTutorialFolder, "cmdSelectTutorialFolder");
            this.cmdSelectTutorialFolder.imageResource = "folder";
            this.cmdSelectTutorialFolder.Name = "cmdSelectTutorialFolder";
            this.cmdSelectTutorialFolder.Click += new System.EventHandler(this.cmdSelectTutorialFolder_Click);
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
            // txtLogin
            // 
            this.txtLogin.defaultText = null;
            resources.ApplyResources(this.txtLogin, "txtLogin");
            this.txtLogin.Name = "txtLogin";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtPassword
            // 
            this.txtPassword.defaultText = null;
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // chkSavePassword
            // 
            resources.ApplyResources(this.chkSavePassword, "chkSavePassword");
            this.chkSavePassword.Name = "chkSavePassword";
            this.chkSavePassword.NullableCheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkSavePassword.UseVisualStyleBackColor = true;
            // 
            // cDwStatusStrip1
            // 
            this.cDwStatusStrip1.backColor = System.Drawing.Color.Empty;
            this.cDwStatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusBar,
            this.lblStatus,
            this.lblPMName});
            resources.ApplyResources(this.cDwStatusStrip1, "cDwStatusStrip1");
            this.cDwStatusStrip1.Name = "cDwStatusStrip1";
            this.cDwStatusStrip1.shadeColor = System.Drawing.Color.Empty;
            // 
            // statusBar
            // 
            this.statusBar.Name = "statusBar";
            resources.ApplyResources(this.statusBar, "statusBar");
            // 
            // lblStatus
            // 
            this.lblStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lblStatus.Name = "lblStatus";
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Spring = true;
            // 
            // lblPMName
            // 
            resources.ApplyResources(this.lblPMName, "lblPMName");
            this.lblPMName.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lblPMName.Name = "lblPMName";
            // 
            // grpTutorials
            // 
            this.grpTutorials.Controls.Add(this.chkUpdateTutorials);
            this.grpTutorials.Controls.Add(this.txtTutorialFolder);
            this.grpTutorials.Controls.Add(this.cmdSelectTutorialFolder);
            this.grpTutorials.Controls.Add(this.label1);
            this.grpTutorials.CurrentSelection = null;
            this.grpTutorials.dataType = Belmeza.Utility.dataTypeT.text;
            resources.ApplyResources(this.grpTutorials, "grpTutorials");
            this.grpTutorials.Name = "grpTutorials";
            this.grpTutorials.TabStop = false;
            // 
            // chkUpdateTutorials
            // 
            resources.ApplyResources(this.chkUpdateTutorials, "chkUpdateTutorials");
            this.chkUpdateTutorials.Checked = true;
            this.chkUpdateTutorials.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUpdateTutorials.Name = "chkUpdateTutorials";
            this.chkUpdateTutorials.NullableCheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUpdateTutorials.UseVisualStyleBackColor = true;
            // 
            // grpTemplates
            // 
            this.grpTemplates.Controls.Add(this.chkUpdateTemplates);
            this.grpTemplates.Controls.Add(this.txtTemplateFolder);
            this.grpTemplates.Controls.Add(this.cmdSelectTemplateFolder);
            this.grpTemplates.Controls.Add(this.label4);
            this.grpTemplates.CurrentSelection = null;
            this.grpTemplates.dataType = Belmeza.Utility.dataTypeT.text;
            resources.ApplyResources(this.grpTemplates, "grpTemplates");
            this.grpTemplates.Name = "grpTemplates";
            this.grpTemplates.TabStop = false;
            // 
            // chkUpdateTemplates
            // 
            resources.ApplyResources(this.chkUpdateTemplates, "chkUpdateTemplates");
            this.chkUpdateTemplates.Checked = true;
            this.chkUpdateTemplates.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUpdateTemplates.Name = "chkUpdateTemplates";
            this.chkUpdateTemplates.NullableCheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUpdateTemplates.UseVisualStyleBackColor = true;
            // 
            // txtTemplateFolder
            // 
            this.txtTemplateFolder.defaultText = null;
            resources.ApplyResources(this.txtTemplateFolder, "txtTemplateFolder");
            this.txtTemplateFolder.Name = "txtTemplateFolder";
            this.txtTemplateFolder.ReadOnly = true;
            // 
            // cmdSelectTemplateFolder
            // 
            this.cmdSelectTemplateFolder.fixedReadOnly = false;
            resources.ApplyResources(this.cmdSelectTemplateFolder, "cmdSelectTemplateFolder");
            this.cmdSelectTemplateFolder.imageResource = "folder";
            this.cmdSelectTemplateFolder.Name = "cmdSelectTemplateFolder";
            this.cmdSelectTemplateFolder.Click += new System.EventHandler(this.cmdSelectTemplateFolder_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // grpFairInfo
            // 
            this.grpFairInfo.Controls.Add(this.chkUpdateFairInfo);
            this.grpFairInfo.Controls.Add(this.txtDwfiFile);
            this.grpFairInfo.Controls.Add(this.cmdSelectDwFiFile);
            this.grpFairInfo.Controls.Add(this.label5);
            this.grpFairInfo.CurrentSelection = null;
            this.grpFairInfo.dataType = Belmeza.Utility.dataTypeT.text;
            resources.ApplyResources(this.grpFairInfo, "grpFairInfo");
            this.grpFairInfo.Name = "grpFairInfo";
            this.grpFairInfo.TabStop = false;
            // 
            // chkUpdateFairInfo
            // 
            resources.ApplyResources(this.chkUpdateFairInfo, "chkUpdateFairInfo");
            this.chkUpdateFairInfo.Checked = true;
            this.chkUpdateFairInfo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUpdateFairInfo.Name = "chkUpdateFairInfo";
            this.chkUpdateFairInfo.NullableCheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUpdateFairInfo.UseVisualStyleBackColor = true;
            // 
            // txtDwfiFile
            // 
            this.txtDwfiFile.defaultText = null;
            resources.ApplyResources(this.txtDwfiFile, "txtDwfiFile");
            this.txtDwfiFile.Name = "txtDwfiFile";
            this.txtDwfiFile.ReadOnly = true;
            // 
            // cmdSelectDwFiFile
            // 
            this.cmdSelectDwFiFile.fixedReadOnly = false;
            resources.ApplyResources(this.cmdSelectDwFiFile, "cmdSelectDwFiFile");
            this.cmdSelectDwFiFile.imageResource = "file";
            this.cmdSelectDwFiFile.Name = "cmdSelectDwFiFile";
            this.cmdSelectDwFiFile.Click += new System.EventHandler(this.cmdSelectDwFiFile_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // grpLogin
            // 
            this.grpLogin.Controls.Add(this.passwordEye);
            this.grpLogin.Controls.Add(this.txtLogin);
            this.grpLogin.Controls.Add(this.label2);
            this.grpLogin.Controls.Add(this.txtPassword);
            this.grpLogin.Controls.Add(this.label3);
            this.grpLogin.Controls.Add(this.chkSavePassword);
            this.grpLogin.CurrentSelection = null;
            this.grpLogin.dataType = Belmeza.Utility.dataTypeT.text;
            resources.ApplyResources(this.grpLogin, "grpLogin");
            this.grpLogin.Name = "grpLogin";
            this.grpLogin.TabStop = false;
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // passwordEye
            // 
            resources.ApplyResources(this.passwordEye, "passwordEye");
            this.passwordEye.Name = "passwordEye";
            this.passwordEye.TabStop = false;
            // 
            // fUpdateTutorials
            // 
            this.AcceptButton = this.cmdOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.grpLogin);
            this.Controls.Add(this.grpFairInfo);
            this.Controls.Add(this.grpTemplates);
            this.Controls.Add(this.grpTutorials);
            this.Controls.Add(this.cDwStatusStrip1);
            this.Controls.Add(this.cmdOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "fUpdateTutorials";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.txtTutorialFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
            this.cDwStatusStrip1.ResumeLayout(false);
            this.cDwStatusStrip1.PerformLayout();
            this.grpTutorials.ResumeLayout(false);
            this.grpTutorials.PerformLayout();
            this.grpTemplates.ResumeLayout(false);
            this.grpTemplates.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTemplateFolder)).EndInit();
            this.grpFairInfo.ResumeLayout(false);
            this.grpFairInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDwfiFile)).EndInit();
            this.grpLogin.ResumeLayout(false);
            this.grpLogin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.passwordEye)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Belmeza.Utility.ControlLib.cDwButton cmdOk;
        private Belmeza.Utility.ControlLib.cDwTextBox txtTutorialFolder;
        private Belmeza.Utility.ControlLib.cDwButton cmdSelectTutorialFolder;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private Belmeza.Utility.ControlLib.cDwTextBox txtLogin;
        private System.Windows.Forms.Label label3;
        private Belmeza.Utility.ControlLib.cDwTextBox txtPassword;
        private Belmeza.Utility.ControlLib.cDwCheckBox chkSavePassword;
        private Belmeza.Utility.ControlLib.cDwStatusStrip cDwStatusStrip1;
        private System.Windows.Forms.ToolStripProgressBar statusBar;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private Belmeza.Utility.ControlLib.cDwGroupBox grpTutorials;
        private Belmeza.Utility.ControlLib.cDwCheckBox chkUpdateTutorials;
        private Belmeza.Utility.ControlLib.cDwGroupBox grpTemplates;
        private Belmeza.Utility.ControlLib.cDwCheckBox chkUpdateTemplates;
        private Belmeza.Utility.ControlLib.cDwTextBox txtTemplateFolder;
        private Belmeza.Utility.ControlLib.cDwButton cmdSelectTemplateFolder;
        private System.Windows.Forms.Label label4;
        private Belmeza.Utility.ControlLib.cDwGroupBox grpFairInfo;
        private Belmeza.Utility.ControlLib.cDwCheckBox chkUpdateFairInfo;
        private Belmeza.Utility.ControlLib.cDwTextBox txtDwfiFile;
        private Belmeza.Utility.ControlLib.cDwButton cmdSelectDwFiFile;
        private System.Windows.Forms.Label label5;
        private Belmeza.Utility.ControlLib.cDwGroupBox grpLogin;
        private Belmeza.Utility.ControlLib.cDwButton cmdCancel;
        private System.Windows.Forms.ToolStripStatusLabel lblPMName;
        private Belmeza.Utility.ControlLib.cPasswordEye passwordEye;
    }
}
