namespace Belmeza.Main
{
    partial class cHelpContextMenu
    {
        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cHelpContextMenu));
            this.mmiHelpInfo = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
            this.mmiHelpHelp = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
            this.mmiTeamviewer = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
            this.mmiLicense = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
            this.mmiUpdateTutorials = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
            this.mmiBelvaLiaDe = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
            this.cDwToolStripSeparator1 = new Belmeza.Utility.ControlLib.cDwToolStripSeparator();
            this.cDwToolStripSeparator2 = new Belmeza.Utility.ControlLib.cDwToolStripSeparator();
            this.mmiShowTutorials = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
            this.mmiStartLog = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
            this.mmiMailAtSupport = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
            this.mmiWebContact = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
            this.cDwToolStripSeparator3 = new Belmeza.Utility.ControlLib.cDwToolStripSeparator();
            this.mmiDwScanInfo = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
            this.SuspendLayout();
            // 
            // mmiHelpInfo
            // 
            this.mmiHelpInfo.Name = "mmiHelpInfo";
            resources.ApplyResources(this.mmiHelpInfo, "mmiHelpInfo");
            this.mmiHelpInfo.Click += new System.EventHandler(this.mmiHelpInfo_Click);
            // 
            // mmiHelpHelp
            // 
            this.mmiHelpHelp.Name = "mmiHelpHelp";
            resources.ApplyResources(this.mmiHelpHelp, "mmiHelpHelp");
            this.mmiHelpHelp.Click += new System.EventHandler(this.mmiHelpHelp_Click);
            // 
            // mmiTeamviewer
            // 
            this.mmiTeamviewer.Name = "mmiTeamviewer";
            resources.ApplyResources(this.mmiTeamviewer, "mmiTeamviewer");
            this.mmiTeamviewer.Click += new System.EventHandler(this.mmiTeamviewer_Click);
            // 
            // mmiLicense
            // 
            this.mmiLicense.Name = "mmiLicense";
            resources.ApplyResources(this.mmiLicense, "mmiLicense");
            this.mmiLicense.Click += new System.EventHandler(this.mmiLicense_Click);
            // 
            // mmiUpdateTutorials
            // 
            this.mmiUpdateTutorials.Name = "mmiUpdateTutorials";
            resources.ApplyResources(this.mmiUpdateTutorials, "mmiUpdateTutorials");
            this.mmiUpdateTutorials.Click += new System.EventHandler(this.mmiUpdateTutorials_Click);
            // 
            // mmiBelvaLiaDe
            // 
            this.mmiBelvaLiaDe.Name = "mmiBelvaLiaDe";
            resources.ApplyResources(this.mmiBelvaLiaDe, "mmiBelvaLiaDe");
            this.mmiBelvaLiaDe.Click += new System.EventHandler(this.mmiBelvaLiaDe_Click);
            // 
            // cDwToolStripSeparator1
            // 
            this.cDwToolStripSeparator1.Name = "cDwToolStripSeparator1";
            resources.ApplyResources(this.cDwToolStripSeparator1, "cDwToolStripSeparator1");
            // 
            // cDwToolStripSeparator2
            // 
            this.cDwToolStripSeparator2.Name = "cDwToolStripSeparator2";
            resources.ApplyResources(this.cDwToolStripSeparator2, "cDwToolStripSeparator2");
            // 
            // mmiShowTutorials
            // 
            this.mmiShowTutorials.Name = "mmiShowTutorials";
            resources.ApplyResources(this.mmiShowTutorials, "mmiShowTutorials");
            this.mmiShowTutorials.Click += new System.EventHandler(this.mmiShowTutorials_Click);
            // 
            // mmiStartLog
            // 
            this.mmiStartLog.Name = "mmiStartLog";
            resources.ApplyResources(this.mmiStartLog, "mmiStartLog");
            this.mmiStartLog.Click += new System.EventHandler(this.mmiStartLog_Click);
            // 
            // mmiMailAtSupport
            // 
            this.mmiMailAtSupport.Name = "mmiMailAtSupport";
            resources.ApplyResources(this.mmiMailAtSupport, "mmiMailAtSupport");
            this.mmiMailAtSupport.Click += new System.EventHandler(this.mmiMailAtSupport_Click);
            // 
            // mmiWebContact
            // 
            this.mmiWebContact.Name = "mmiWebContact";
            resources.ApplyResources(this.mmiWebContact, "mmiWebContact");
            this.mmiWebContact.Click += new System.EventHandler(this.mmiWebContact_Click);
            // 
            // cDwToolStripSeparator3
            // 
            this.cDwToolStripSeparator3.Name = "cDwToolStripSeparator3";
            resources.ApplyResources(this.cDwToolStripSeparator3, "cDwToolStripSeparator3");
            // 
            // mmiDwScanInfo
            // 
            this.mmiDwScanInfo.Name = "mmiDwScanInfo";
            resources.ApplyResources(this.mmiDwScanInfo, "mmiDwScanInfo");
            this.mmiDwScanInfo.Click += new System.EventHandler(this.mmiDwScanInfo_Click);
            // 
            // cHelpContextMenu
            // 
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mmiHelpHelp,
            this.mmiShowTutorials,
            this.mmiUpdateTutorials,
            this.cDwToolStripSeparator1,
            this.mmiTeamviewer,
            this.mmiWebContact,
            this.mmiMailAtSupport,
            this.mmiHelpInfo,
            this.mmiDwScanInfo,
            this.cDwToolStripSeparator3,
            this.mmiLicense,
            this.mmiStartLog,
            this.cDwToolStripSeparator2,
            this.mmiBelvaLiaDe});
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        #endregion

        private Belmeza.Utility.ControlLib.cDwToolStripMenuItem mmiHelpInfo;
        private Belmeza.Utility.ControlLib.cDwToolStripMenuItem mmiHelpHelp;
        private Belmeza.Utility.ControlLib.cDwToolStripMenuItem mmiTeamviewer;
        private Belmeza.Utility.ControlLib.cDwToolStripMenuItem mmiLicense;
        private Belmeza.Utility.ControlLib.cDwToolStripMenuItem mmiUpdateTutorials;
        private Belmeza.Utility.ControlLib.cDwToolStripSeparator cDwToolStripSeparator1;
        private Belmeza.Utility.ControlLib.cDwToolStripSeparator cDwToolStripSeparator2;
        private Belmeza.Utility.ControlLib.cDwToolStripMenuItem mmiBelvaLiaDe;
        private Belmeza.Utility.ControlLib.cDwToolStripMenuItem mmiShowTutorials;
        private Belmeza.Utility.ControlLib.cDwToolStripMenuItem mmiStartLog;
        private Belmeza.Utility.ControlLib.cDwToolStripMenuItem mmiMailAtSupport;
        private Belmeza.Utility.ControlLib.cDwToolStripMenuItem mmiWebContact;
        private Belmeza.Utility.ControlLib.cDwToolStripSeparator cDwToolStripSeparator3;
        private Belmeza.Utility.ControlLib.cDwToolStripMenuItem mmiDwScanInfo;
    }
}
