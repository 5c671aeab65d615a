namespace Belmeza.Main.Portal
{
    partial class cPanelLogo
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cPanelLogo));
            this.picLogo = new Belmeza.Utility.ControlLib.cDwPictureBox();
            this.mcLogo = new Belmeza.Utility.ControlLib.cDwContextMenuStrip(this.components);
            this.mciSettings = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
            this.mciOptimizeDualScreen = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
            this.mciShowNewsOnStart = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.mcLogo.SuspendLayout();
            this.SuspendLayout();
            // 
            // picLogo
            // 
            resources.ApplyResources(this.picLogo, "picLogo");
            this.picLogo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.picLogo.ContextMenuStrip = this.mcLogo;
            this.picLogo.enableOverlay = true;
            this.picLogo.Name = "picLogo";
            this.picLogo.TabStop = false;
            this.picLogo.ExtendedImageChanged += new System.EventHandler(this.picLogo_ExtendedImageChanged);
            this.picLogo.BeforeDisplayImage += new Belmeza.Utility.ControlLib.cDwPictureBox.logoEventHandler(this.picLogo_BeforeDisplayImage);
            // 
            // mcLogo
            // 
            this.mcLogo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mciSettings,
            this.mciOptimizeDualScreen,
            this.mciShowNewsOnStart});
            this.mcLogo.Name = "mcLogo";
            resources.ApplyResources(this.mcLogo, "mcLogo");
            this.mcLogo.Opening += new System.ComponentModel.CancelEventHandler(this.mcLogo_Popup);
            // 
            // mciSettings
            // 
            this.mciSettings.Name = "mciSettings";
            resources.ApplyResources(this.mciSettings, "mciSettings");
            this.mciSettings.Click += new System.EventHandler(this.mciSettings_Click);
            // 
            // mciOptimizeDualScreen
            // 
            this.mciOptimizeDualScreen.Checked = true;
            this.mciOptimizeDualScreen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mciOptimizeDualScreen.Name = "mciOptimizeDualScreen";
            resources.ApplyResources(this.mciOptimizeDualScreen, "mciOptimizeDualScreen");
            this.mciOptimizeDualScreen.Click += new System.EventHandler(this.mciOptimizeDualScreen_Click);
            // 
            // mciShowNewsOnStart
            // 
            this.mciShowNewsOnStart.Checked = true;
            this.mciShowNewsOnStart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mciShowNewsOnStart.Name = "mciShowNewsOnStart";
            resources.ApplyResources(this.mciShowNewsOnStart, "mciShowNewsOnStart");
            this.mciShowNewsOnStart.Click += new System.EventHandler(this.mciShowNewsOnStart_Click);
            // 
            // cPanelLogo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.picLogo);
            this.Name = "cPanelLogo";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.mcLogo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private Belmeza.Utility.ControlLib.cDwPictureBox picLogo;
        private Belmeza.Utility.ControlLib.cDwContextMenuStrip mcLogo;
        private Belmeza.Utility.ControlLib.cDwToolStripMenuItem mciSettings;
        private Belmeza.Utility.ControlLib.cDwToolStripMenuItem mciOptimizeDualScreen;
        private Utility.ControlLib.cDwToolStripMenuItem mciShowNewsOnStart;
    }
}
