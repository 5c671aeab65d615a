/*
 * Shows one project row as a post-it card with customer, web, customer location, location and a
 * date range. The row-taking constructor binds the base card's five generic labels, txt1 to txt5,
 * to named fields and gives each a tooltip. It then fills them from the row's non-null columns and
 * calls setLogo. Each time the Go-To menu opens, the override adds a show-customer entry once and
 * refreshes whether it is enabled.
 */
using System;
using System.Windows.Forms;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;
using Belmeza.Utility.Db;

namespace Belmeza.Main.Portal {
	public class postItProjectBuilding : postItProject {
		readonly Label				_txtCustomer;
		readonly Label				_txtWebCustomer;
		readonly Label				_txtCustLocation;
		readonly Label				_txtLocation;
		readonly Label				_txtDate;

		private cDwToolStripMenuItem _mciShowCustomer;


		#region internal methods, functions
		#region internal methods: Visual elements		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(postItProjectBuilding));
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// postItProjectBuilding
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "postItProjectBuilding";
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		
		/// <summary>
		/// The parameterless constructor only builds the layout, so the readonly label fields stay
		/// null and no row data is shown.
		/// </summary>
		public postItProjectBuilding() {
			InitializeComponent();
		}

		public postItProjectBuilding(SchemaPortalProject.tProjectRow projectRow) : base(projectRow) {
			InitializeComponent();
			
			this._txtCustomer = this.txt1;
			this.toolTip1.SetToolTip(this._txtCustomer, rscPortalPICaptions.postItProjectBuilding_Constructor1);
			this._txtWebCustomer = this.txt2;
			this.toolTip1.SetToolTip(this._txtWebCustomer, rscPortalPICaptions.postItProjectBuilding_Constructor2);
			this._txtCustLocation = this.txt3;
			this.toolTip1.SetToolTip(this._txtCustLocation, rscPortalPICaptions.postItProjectBuilding_Constructor3);
			this._txtLocation = this.txt4;
			this.toolTip1.SetToolTip(this._txtLocation, rscPortalPICaptions.postItProjectBuilding_Constructor4);
			this._txtDate = this.txt5;
			this.toolTip1.SetToolTip(this._txtDate, rscPortalPICaptions.postItProjectBuilding_Constructor5);

			// The title prefers portalName and falls back to name; when both are null it is left
			// unchanged.
			if (!_projectRow.IsportalNameNull()) {
				txtTitle.Text = _projectRow.portalName;
			}
			else if (!_projectRow.IsnameNull()) {
				txtTitle.Text = _projectRow.name;
			}
			// Trim applies only to the name part, so with code "P1" and name "Hall " the tooltip
			// reads "P1 Hall".
			string sName = (_projectRow.IscodeNull() ? "" : _projectRow.code) + " " + (_projectRow.IsnameNull() ? "" : _projectRow.name).Trim();
			toolTip1.SetToolTip(txtTitle, sName);
			
			if (!_projectRow.IscustNameNull()) {
				_txtCustomer.Text = _projectRow.custName;
			}
			if (!_projectRow.IswebNull()) {
				_txtWebCustomer.Text = _projectRow.web;
			}
			if (!_projectRow.IscustLocationNull()) {
				_txtCustLocation.Text = _projectRow.custLocation;
			}
			if (!_projectRow.IslocationNull()) {
				_txtLocation.Text = _projectRow.location;
			}
			// A missing end becomes an empty string and Trim removes the outer space, so a start
			// alone gives "start -" and neither end gives "-".
			this._txtDate.Text = string.Format("{0} - {1}", (_projectRow.IsdtStartNull() ? "" : _projectRow.dtStart.ToString("d")), (_projectRow.IsdtEndNull() ? "" : _projectRow.dtEnd.ToString("d"))).Trim();

			setLogo();				
		}
		#endregion


		#region overridden methods
		/// <summary>
		/// The base popup runs first. The show-customer item is created and added to _mciGoTo only
		/// on the first popup, while its Enabled state is recomputed on every popup from whether
		/// custId is set.
		/// </summary>
		protected override void mciGoTo_Popup(object sender, EventArgs e) {
			base.mciGoTo_Popup(sender, e);
			if (this._mciShowCustomer == null) {
				this._mciShowCustomer = new cDwToolStripMenuItem(rscPortalPICaptions.postItProjectBuilding_mciShowCustomer, new System.EventHandler(this.mciShowCustomer_Click));
				this._mciGoTo.addItem(this._mciShowCustomer);
				this._mciShowCustomer.DefaultItem = false;
			}
			this._mciShowCustomer.Enabled =  !this._projectRow.IscustIdNull();
		}
		#endregion
	}
}
