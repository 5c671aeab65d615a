/*
 * A panel that shows a group name as a headline label and passes focus to its parent on any mouse
 * release. A separator in its context menu is made visible on a press on the panel or the label.
 * It is hidden again each time the menu opens, and the menu is merged into the container menu when
 * one is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Main.Portal
{
	public class postItContactGroup : cDwPanel
	{
		protected ToolTip toolTip1;  
		protected cDwContextMenuStrip mcPostIt;
		protected Label txtGroup;
		private IContainer components;
		private cDwToolStripSeparator mciDummy;

		public postItContactGroup.dlgRefreshList RefreshList;

		internal cDwContextMenuStrip mcContainer;

		public delegate void dlgRefreshList(int id);

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(postItContactGroup));
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			mcPostIt = new Belmeza.Utility.ControlLib.cDwContextMenuStrip(components);
			mciDummy = new Belmeza.Utility.ControlLib.cDwToolStripSeparator();
			txtGroup = new System.Windows.Forms.Label();
			mcPostIt.SuspendLayout();
			SuspendLayout();
			// 
			// mcPostIt
			// 
			mcPostIt.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { mciDummy });
			mcPostIt.Name = "mcPostIt";
			resources.ApplyResources(mcPostIt, "mcPostIt");
			mcPostIt.Opening += new CancelEventHandler(mcPostIt_Popup);
			// 
			// mciDummy
			// 
			mciDummy.Name = "mciDummy";
			resources.ApplyResources(mciDummy, "mciDummy");
			// 
			// txtGroup
			// 
			resources.ApplyResources(txtGroup, "txtGroup");
			txtGroup.BackColor = System.Drawing.SystemColors.Window;
			txtGroup.Name = "txtGroup";
			txtGroup.UseMnemonic = false;
			txtGroup.MouseDown += new System.Windows.Forms.MouseEventHandler(txtGroup_MouseDown);
			// 
			// postItContactGroup
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ContextMenuStrip = mcPostIt;
			Controls.Add(txtGroup);
			Name = "postItContactGroup";
			MouseDown += new System.Windows.Forms.MouseEventHandler(postItContactGroup_MouseDown);
			mcPostIt.ResumeLayout(false);
			ResumeLayout(false);
		}

		public postItContactGroup()
		{
			InitializeComponent();

			postItProject.setHeadlineFont(txtGroup);
		}
		public postItContactGroup(string groupName) : this()
		{
			txtGroup.Text = groupName;
			// Copies the panel's back colour onto the label, replacing the Window colour set in
			// InitializeComponent.
			txtGroup.BackColor = BackColor;
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			Parent.Focus();
		}
		private void txtGroup_MouseDown(object sender, MouseEventArgs e)
		{
			mciDummy.Visible = true;
		}
		private void postItContactGroup_MouseDown(object sender, MouseEventArgs e)
		{
			mciDummy.Visible = true;
		}
		protected virtual void mcPostIt_Popup(object sender, EventArgs e)
		{
			mciDummy.Visible = false;
			if (mcContainer != null)
			{
				mcContainer.mergeMenu(mcPostIt);
			}
		}
	}
}
