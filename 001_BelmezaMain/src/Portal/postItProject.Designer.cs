namespace Belmeza.Main.Portal
{
	partial class postItProject
	{
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(postItProject));
			this.txtTitle = new System.Windows.Forms.Label();
			this.picLogo = new Belmeza.Utility.ControlLib.cDwPictureBox();
			this.txt1 = new System.Windows.Forms.Label();
			this.txt2 = new System.Windows.Forms.Label();
			this.txt3 = new System.Windows.Forms.Label();
			this.txt4 = new System.Windows.Forms.Label();
			this.txt5 = new System.Windows.Forms.Label();
			this.mcPostIt = new Belmeza.Utility.ControlLib.cDwContextMenuStrip(this.components);
			this.mciActivateProject = new Belmeza.Utility.ControlLib.cDwToolStripMenuItem();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
			this.mcPostIt.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtTitle
			// 
			resources.ApplyResources(this.txtTitle, "txtTitle");
			this.txtTitle.BackColor = System.Drawing.Color.Transparent;
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.UseMnemonic = false;
			this.txtTitle.DoubleClick += new System.EventHandler(this.postItProject_DoubleClick);
			// 
			// picLogo
			// 
			resources.ApplyResources(this.picLogo, "picLogo");
			this.picLogo.BackColor = System.Drawing.SystemColors.Control;
			this.picLogo.extendedSizeMode = Belmeza.Utility.ControlLib.ExtendedSizeModeT.Zoom;
			this.picLogo.Name = "picLogo";
			this.picLogo.TabStop = false;
			// 
			// txt1
			// 
			resources.ApplyResources(this.txt1, "txt1");
			this.txt1.BackColor = System.Drawing.Color.Transparent;
			this.txt1.Name = "txt1";
			this.txt1.UseMnemonic = false;
			this.txt1.DoubleClick += new System.EventHandler(this.postItProject_DoubleClick);
			// 
			// txt2
			// 
			resources.ApplyResources(this.txt2, "txt2");
			this.txt2.BackColor = System.Drawing.Color.Transparent;
			this.txt2.Name = "txt2";
			this.txt2.UseMnemonic = false;
			this.txt2.DoubleClick += new System.EventHandler(this.postItProject_DoubleClick);
			// 
			// txt3
			// 
			resources.ApplyResources(this.txt3, "txt3");
			this.txt3.BackColor = System.Drawing.Color.Transparent;
			this.txt3.Name = "txt3";
			this.txt3.UseMnemonic = false;
			this.txt3.DoubleClick += new System.EventHandler(this.postItProject_DoubleClick);
			// 
			// txt4
			// 
			resources.ApplyResources(this.txt4, "txt4");
			this.txt4.BackColor = System.Drawing.Color.Transparent;
			this.txt4.Name = "txt4";
			this.txt4.UseMnemonic = false;
			this.txt4.DoubleClick += new System.EventHandler(this.postItProject_DoubleClick);
			// 
			// txt5
			// 
			resources.ApplyResources(this.txt5, "txt5");
			this.txt5.BackColor = System.Drawing.Color.Transparent;
			this.txt5.Name = "txt5";
			this.txt5.UseMnemonic = false;
			this.txt5.DoubleClick += new System.EventHandler(this.postItProject_DoubleClick);
			// 
			// mcPostIt
			// 
			this.mcPostIt.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mciActivateProject});
			this.mcPostIt.Name = "mcPostIt";
			resources.ApplyResources(this.mcPostIt, "mcPostIt");
			this.mcPostIt.Opening += new System.ComponentModel.CancelEventHandler(this.mcPostIt_Popup);
			// 
			// mciActivateProject
			// 
			this.mciActivateProject.Name = "mciActivateProject";
			resources.ApplyResources(this.mciActivateProject, "mciActivateProject");
			this.mciActivateProject.Click += new System.EventHandler(this.mciActivateProject_Click);
			// 
			// postItProject
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ContextMenuStrip = this.mcPostIt;
			this.Controls.Add(this.txt1);
			this.Controls.Add(this.txt2);
			this.Controls.Add(this.txt3);
			this.Controls.Add(this.txt4);
			this.Controls.Add(this.txt5);
			this.Controls.Add(this.picLogo);
			this.Controls.Add(this.txtTitle);
			this.Name = "postItProject";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
			this.mcPostIt.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		protected System.Windows.Forms.Label txtTitle;
		protected Belmeza.Utility.ControlLib.cDwPictureBox picLogo;
		protected System.Windows.Forms.Label txt1;
		protected System.Windows.Forms.Label txt2;
		protected System.Windows.Forms.Label txt3;
		protected System.Windows.Forms.Label txt4;
		protected System.Windows.Forms.Label txt5;
		protected Belmeza.Utility.ControlLib.cDwContextMenuStrip mcPostIt;
		protected System.Windows.Forms.ToolTip toolTip1;
		private Belmeza.Utility.ControlLib.cDwToolStripMenuItem mciActivateProject;
	}
}
