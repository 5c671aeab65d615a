/*
 * Shows a project row as a post-it card with builder, site, builder address, web and a date range.
 * The constructor maps the base card's labels txt1 to txt5 onto these fields and gives each a
 * tooltip. Its showLogo flag chooses between a logo layout and a text-only title that spans the
 * whole card. The Go-To menu override adds a show-customer entry and, behind a license check, a
 * show-building entry, and keeps both enabled states current on every popup.
 */
using System;
using System.Windows.Forms;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;
using Belmeza.Utility.Db;

namespace Belmeza.Main.Portal {
	public class postItProjectBuilding2 : postItProject
	{
		readonly Label				_txtBuilder;
		readonly Label				_txtWebBuilder;
		readonly Label				_txtAddrBuilder;
		readonly Label				_txtSite;
		readonly Label				_txtDate;

		private cDwToolStripMenuItem _mciShowCustomer;
		private cDwToolStripMenuItem _mciShowBuilding;

		#region internal methods: Visual elements		
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(postItProjectBuilding2));
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// postItProjectBuilding2
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "postItProjectBuilding2";
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region internal methods, functions
		public postItProjectBuilding2() {
			InitializeComponent();
		}

		public postItProjectBuilding2(SchemaPortalProject.tProjectRow projectRow, bool showLogo) : base(projectRow) {
			InitializeComponent();

			// Here txt2 holds the site and txt4 the web address, so the label order differs from
			// the order in which the fields are declared.
			this._txtBuilder = this.txt1;
			this.toolTip1.SetToolTip(this._txtBuilder, rscPortalPICaptions.postItProjectBuilding2_Constructor1);
			this._txtSite = this.txt2;
			this.toolTip1.SetToolTip(this._txtSite, rscPortalPICaptions.postItProjectBuilding2_Constructor2);
			this._txtAddrBuilder = this.txt3;
			this.toolTip1.SetToolTip(this._txtAddrBuilder, rscPortalPICaptions.postItProjectBuilding2_Constructor3);
			this._txtWebBuilder = this.txt4;
			this.toolTip1.SetToolTip(this._txtWebBuilder, rscPortalPICaptions.postItProjectBuilding2_Constructor4);
			this._txtDate = this.txt5;
			this.toolTip1.SetToolTip(this._txtDate, rscPortalPICaptions.postItProjectBuilding2_Constructor5);

			string sName;
			// showLogo takes effect only when the row also has a logo. In that case the title uses
			// the first non-null of portalName, eventName and name.
			if (showLogo && !_projectRow.IslogoNull()) {
				if (!_projectRow.IsportalNameNull()) {
					txtTitle.Text = _projectRow.portalName;
				}
				else if (!_projectRow.IseventNameNull()) {
					txtTitle.Text = _projectRow.eventName;
				}
				else if (!_projectRow.IsnameNull()) {
					txtTitle.Text = _projectRow.name;
				}
				setLogo();
			}
			else {
				// Without a logo the picture is hidden and the title is widened to the card's full
				// width.
				this.picLogo.Visible = false;
				this.txtTitle.Width = this.Width;
				if (!_projectRow.IsportalNameNull()) {
					txtTitle.Text = _projectRow.portalName;
				}
				else {	
					System.Text.StringBuilder	sb = new System.Text.StringBuilder(50);
					if (!_projectRow.IsnameNull()) {
						sb.Append(_projectRow.name);
					}
					if (!_projectRow.IseventNameNull()) {
						if (sb.Length > 0) sb.Append(" | ");
						sb.Append(dw.cutString(_projectRow.eventName, 20));
					}
					txtTitle.Text = sb.ToString();
				}
			}
			sName = (_projectRow.IscodeNull() ? "" : _projectRow.code) + " " + (_projectRow.IsnameNull() ? "" : _projectRow.name).Trim();
			this.toolTip1.SetToolTip(this.txtTitle, sName);
			
			if (!_projectRow.IscustNameNull()) {
				_txtBuilder.Text = _projectRow.custName;
			}
			if (!_projectRow.IslocationNull()) {
				_txtSite.Text = _projectRow.location;
			}
			if (!_projectRow.IscustLocationNull()) {
				_txtAddrBuilder.Text = _projectRow.custLocation;
			}
			if (!_projectRow.IswebNull()) {
				_txtWebBuilder.Text = _projectRow.web;
			}
			// The :d specifiers act on strings that are already formatted dates, so they change
			// nothing. A missing end leaves "start -", or just "-" when both are missing.
			_txtDate.Text = string.Format("{0:d} - {1:d}", (_projectRow.IsdtStartNull() ? "" : _projectRow.dtStart.ToString("d")), (_projectRow.IsdtEndNull() ? "" : _projectRow.dtEnd.ToString("d"))).Trim();
		}
		#endregion

		#region overridden methods
		/// <summary>
		/// Creation depends on whether _mciShowBuilding is null, and both items are built on the
		/// first popup. The building item joins the menu only if
		/// dw.checkLic(licenseT.buildingPoint) passes at that moment. Both Enabled flags are still
		/// refreshed on every popup, from custId and buildId.
		/// </summary>
		protected override void mciGoTo_Popup(object sender, EventArgs e) {
			base.mciGoTo_Popup(sender, e);
			if (this._mciShowBuilding == null) {
				this._mciShowCustomer = new cDwToolStripMenuItem(rscPortalPICaptions.postItProjectBuilding2_mciShowCustomer, new System.EventHandler(this.mciShowCustomer_Click));
				this._mciShowCustomer.DefaultItem = false;
				this._mciShowBuilding = new cDwToolStripMenuItem(rscPortalPICaptions.postItProjectBuilding2_mciShowBuilding, new System.EventHandler(this.mciShowBuilding_Click));
				this._mciShowBuilding.DefaultItem = false;

				this._mciGoTo.addItem(this._mciShowCustomer);
				if (dw.checkLic(licenseT.buildingPoint)) {
					this._mciGoTo.addItem(this._mciShowBuilding);
				}
			}
			this._mciShowCustomer.Enabled = !this._projectRow.IscustIdNull();
			this._mciShowBuilding.Enabled =  !this._projectRow.IsbuildIdNull();
		}
		#endregion
	}
}
