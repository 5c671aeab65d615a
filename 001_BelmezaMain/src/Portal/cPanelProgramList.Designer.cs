namespace Belmeza.Main.Portal
{
    partial class cPanelProgramList
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cPanelProgramList));
            this.lstProgram = new Belmeza.Utility.ControlLib.cDwListView();
            this.mcPanelProgram = new Belmeza.Utility.ControlLib.cDwContextMenu();
            this.mciSetup = new System.Windows.Forms.MenuItem();
            this.mciSetupApplication = new System.Windows.Forms.MenuItem();
            this.mciSetupTemplate = new System.Windows.Forms.MenuItem();
            this.mciSetupSeed = new System.Windows.Forms.MenuItem();
            this.mciSetupSeedApplication = new System.Windows.Forms.MenuItem();
            this.mciSetupSeedTemplate = new System.Windows.Forms.MenuItem();
            this.largeImageList = new System.Windows.Forms.ImageList(this.components);
            this.smallImageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // lstProgram
            // 
            this.lstProgram.AllowColumnReorder = true;
            resources.ApplyResources(this.lstProgram, "lstProgram");
            this.lstProgram.ContextMenu = this.mcPanelProgram;
            this.lstProgram.extendedView = Belmeza.Utility.ControlLib.cDwListView.ExtendedView.Symbols;
            this.lstProgram.FullRowSelect = true;
            this.lstProgram.LargeImageList = this.largeImageList;
            this.lstProgram.MultiSelect = false;
            this.lstProgram.Name = "lstProgram";
            this.lstProgram.SmallImageList = this.smallImageList;
            this.lstProgram.UseCompatibleStateImageBehavior = false;
            this.lstProgram.DoubleClick += new System.EventHandler(this.lstProgram_DoubleClick);
            // 
            // mcPanelProgram
            // 
            this.mcPanelProgram.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mciSetup,
            this.mciSetupSeed});
            this.mcPanelProgram.vParam = null;
            this.mcPanelProgram.Popup += new System.EventHandler(this.mcPanelProgram_Popup);
            // 
            // mciSetup
            // 
            this.mciSetup.Index = 0;
            this.mciSetup.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mciSetupApplication,
            this.mciSetupTemplate});
            resources.ApplyResources(this.mciSetup, "mciSetup");
            // 
            // mciSetupApplication
            // 
            this.mciSetupApplication.Index = 0;
            resources.ApplyResources(this.mciSetupApplication, "mciSetupApplication");
            this.mciSetupApplication.Click += new System.EventHandler(this.mciSetupApplication_Click);
            // 
            // mciSetupTemplate
            // 
            this.mciSetupTemplate.Index = 1;
            resources.ApplyResources(this.mciSetupTemplate, "mciSetupTemplate");
            this.mciSetupTemplate.Click += new System.EventHandler(this.mciSetupTemplate_Click);
            // 
            // mciSetupSeed
            // 
            this.mciSetupSeed.Index = 1;
            this.mciSetupSeed.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mciSetupSeedApplication,
            this.mciSetupSeedTemplate});
            resources.ApplyResources(this.mciSetupSeed, "mciSetupSeed");
            // 
            // mciSetupSeedApplication
            // 
            this.mciSetupSeedApplication.Index = 0;
            resources.ApplyResources(this.mciSetupSeedApplication, "mciSetupSeedApplication");
            this.mciSetupSeedApplication.Click += new System.EventHandler(this.mciSetupSeedApplication_Click);
            // 
            // mciSetupSeedTemplate
            // 
            this.mciSetupSeedTemplate.Index = 1;
            resources.ApplyResources(this.mciSetupSeedTemplate, "mciSetupSeedTemplate");
            this.mciSetupSeedTemplate.Click += new System.EventHandler(this.mciSetupSeedTemplate_Click);
            // 
            // largeImageList
            // 
            this.largeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            resources.ApplyResources(this.largeImageList, "largeImageList");
            this.largeImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // smallImageList
            // 
            this.smallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            resources.ApplyResources(this.smallImageList, "smallImageList");
            this.smallImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // cPanelProgramList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lstProgram);
            this.Name = "cPanelProgramList";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
