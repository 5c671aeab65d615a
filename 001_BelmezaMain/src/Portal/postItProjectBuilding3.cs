/*
 * Shows a building project row as a portal note. The constructor fills in the title, the title's
 * tooltip and five labels once. The title is the portal name, or the name if there is no portal
 * name, plus the location; each goes through dw.cutString with 20. The logo is hidden. The first
 * time the go-to menu opens, it gets three navigation items, and every opening re-enables them
 * from the row's IDs. The two contact items pass a company or person ID to the address view
 * through cSwitchPanel.
 */
using System;
using System.Windows.Forms;

using Belmeza.Basics;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;
using Belmeza.Data;
using mDb = Belmeza.Data.cDatabaseSchemaProvider;

using mDocument = Belmeza.Basics.DirectMedia.Document;
using mDocumentAccess = Belmeza.Basics.DirectMedia.Document.Access;

namespace Belmeza.Main.Portal {
  public class postItProjectBuilding3 : postItProject {
    // Attribute
    // Controls
    private readonly Label _txtProjectCode;          // txt1
    private readonly Label _txtLocation;             // txt2
    private readonly Label _txtDate;                 // txt3
    private readonly Label _txtContact1;             // txt4
    private readonly Label _txtContact2;             // txt5
    // Menu navigate
    private cDwToolStripMenuItem _mciShowCustomer = null;
    private cDwToolStripMenuItem _mciShowContact1 = null;
    private cDwToolStripMenuItem _mciShowContact2 = null;

    // Constructor
    #region Constructor ----------------------- {
    
    /// <summary>
    ///   The default constructor must be leave,
    ///   because the visual studio designer remove
    ///   it to change from User to Control class.
    ///   
    ///   You should not remove the constructor or
    ///   design the Label and set the DataSource,
    ///   but for the designer it is really nice to
    ///   see how the item would look like.
    /// </summary>
    public postItProjectBuilding3() {
      InitializeComponent();
    }

    /// <summary>
    /// _projectRow is the inherited field set through base(projectRow), and everything below reads
    /// it.
    /// </summary>
    public postItProjectBuilding3(SchemaPortalProject.tProjectRow projectRow)
      : base(projectRow) {
      InitializeComponent();
      // init controls
      _txtProjectCode = txt1;
      this.toolTip1.SetToolTip(_txtProjectCode, rscPortalPICaptions.postItProjectBuilding3_Constructor1);
      _txtLocation    = txt2;
      this.toolTip1.SetToolTip(_txtLocation,    rscPortalPICaptions.postItProjectBuilding3_Constructor2);
      _txtDate        = txt3;
      this.toolTip1.SetToolTip(_txtDate,        rscPortalPICaptions.postItProjectBuilding3_Constructor3);
      // Despite their names, txt4 and txt5 show the hall and the booth further down, not contacts.
      _txtContact1    = txt4;
      this.toolTip1.SetToolTip(_txtContact1,    rscPortalPICaptions.postItProjectBuilding3_Constructor4);
      _txtContact2    = txt5;
      this.toolTip1.SetToolTip(_txtContact2,    rscPortalPICaptions.postItProjectBuilding3_Constructor5);
      // init title
      string portalName = "";
      string location = "";
      System.Text.StringBuilder sbToolTip = new System.Text.StringBuilder();
      if(!_projectRow.IsportalNameNull()) {
        portalName = _projectRow.portalName;
        portalName = dw.cutString(portalName, 20);
      } else if(!_projectRow.IsnameNull()) {
        portalName = _projectRow.name;
        portalName = dw.cutString(portalName, 20);
      }
      if(!_projectRow.IslocationNull()) {
        location = _projectRow.location;
        location = dw.cutString(location, 20);
      }
      if(portalName.Length > 0) {
        sbToolTip.Append(portalName);
      }
      // The separator is added only after a name. For example, name "Fair" with location "Expo"
      // gives "Fair | Expo", and a location alone gives just "Expo".
      if(!_projectRow.IslocationNull()) {
        // Ortbezeichnung anfügen
        if(sbToolTip.Length > 0) {
          sbToolTip.Append(" | ");
        }
        sbToolTip.Append(location);
      }
      this.txtTitle.Text = sbToolTip.ToString();
      // init tooltips
      sbToolTip.Length = 0;
      if(!_projectRow.IscodeNull()) {
        sbToolTip.AppendLine(_projectRow.code);
      }
      if(!_projectRow.IsnameNull()) {
        sbToolTip.AppendLine(_projectRow.name);
      }
      if(!_projectRow.IslocationNull()) {
        sbToolTip.AppendLine(_projectRow.location);
      }
      if(!_projectRow.IscustNameNull()) {
        sbToolTip.AppendLine(_projectRow.custName);
      }
      if(sbToolTip.Length > 0) {
        // This drops the line break left by the last AppendLine. It assumes a two-character
        // newline, so the tooltip ends without an empty line.
        sbToolTip.Length -= 2;
      }
      this.toolTip1.SetToolTip(this.txtTitle, sbToolTip.ToString());
      // init controls
      if(!_projectRow.IscodeNull()) {
        _txtProjectCode.Text = _projectRow.code;  // Auftragsnr.
      }
      if(!_projectRow.IslocationNull()) {
        _txtLocation.Text = _projectRow.location;  // Ortsbezeichnung
      }
      // Both dates use the culture's short date pattern. Trim only removes spaces, so start only
      // gives "S -", end only gives "- E", and neither gives "-".
      _txtDate.Text = string.Format("{0} - {1}",     // Auftragsdatum
                                    _projectRow.IsdtStartNull() ? "" : _projectRow.dtStart.ToString("d"),
                                    _projectRow.IsdtEndNull()   ? "" : _projectRow.dtEnd.ToString("d")).Trim();
      if(!_projectRow.IshallNull()) {
        _txtContact1.Text = _projectRow.hall;  // Halle
      }
      if(!_projectRow.IsboothNull()) {
        _txtContact2.Text = _projectRow.booth;  // Stand
      }
      // init logo
      picLogo.Visible = false;
      // With the logo hidden, the title takes the whole width of the control.
      this.txtTitle.Width = this.Width;
    }
    #endregion --------------------------------/

    // Methods
    #region Menu navigate --------------------- {

    protected override void mciGoTo_Popup(object sender,EventArgs e) {
      // The base menu is set up first, so _mciGoTo exists before items are added to it.
      base.mciGoTo_Popup(sender, e);
      if(_mciShowCustomer == null) {
        // Menüpunkte zur Navigation einfügen
        _mciShowCustomer = new cDwToolStripMenuItem(
                              rscPortalPICaptions.postItProjectBuilding3_mciShowCustomer,
                              new EventHandler(mciShowCustomer_Click));
        _mciGoTo.addItem(_mciShowCustomer);
        _mciShowCustomer.DefaultItem = false;
        _mciShowContact1 = new cDwToolStripMenuItem(
                              rscPortalPICaptions.postItProjectBuilding3_mciShowContact1,
                              new EventHandler(mciShowContact1_Click));
        _mciGoTo.addItem(_mciShowContact1);
        _mciShowContact1.DefaultItem = false;
        _mciShowContact2 = new cDwToolStripMenuItem(
                              rscPortalPICaptions.postItProjectBuilding3_mciShowContact2,
                              new EventHandler(mciShowContact2_Click));
        _mciGoTo.addItem(_mciShowContact2);
        _mciShowContact2.DefaultItem = false;
      }
      // check buttons
      _mciShowCustomer.Enabled = !_projectRow.IscustIdNull();
      _mciShowContact1.Enabled = !_projectRow.IspersonId1Null() || !_projectRow.IscompanyId1Null();
      _mciShowContact2.Enabled = !_projectRow.IspersonId2Null() || !_projectRow.IscompanyId2Null();
    }

    private void mciShowContact1_Click(object sender,EventArgs e) {
      int companyId = -1;
      // A person takes precedence over a company, and -1 means none. For example, personId1 7 with
      // companyId1 3 gives showAddress(-1, 7). With no person and company 3, it gives
      // showAddress(3, -1).
      int personId = (_projectRow.IspersonId1Null() ? -1 : _projectRow.personId1);
      if(personId == -1) {
        if(!_projectRow.IscompanyId1Null()) {
          companyId = _projectRow.companyId1;
        }
      }
      showAddress(companyId, personId);
    }

    private void mciShowContact2_Click(object sender,EventArgs e) {
      int companyId = -1;
      // The second contact follows the same rule using personId2 and companyId2.
      int personId = (_projectRow.IspersonId2Null() ? -1 : _projectRow.personId2);
      if(personId == -1) {
        if(!_projectRow.IscompanyId2Null()) {
          companyId = _projectRow.companyId2;
        }
      }
      showAddress(companyId, personId);
    }

    private void showAddress(int companyId,int personId) {
      // The address view opens from the callback passed to ShowFWarehouse, and only when
      // ShowAddress has a handler. The lambda captures the two IDs chosen by the click.
      cSwitchPanel.ShowFWarehouse(this, objectT.none, () => {
        if(cSwitchPanel.ShowAddress != null) {
          cSwitchPanel.ShowAddress(companyId, personId, null);
        }
      });
    }
    #endregion --------------------------------/

    /// <summary>
    /// Resources are applied to the control while layout is suspended, and picLogo's initialization
    /// is bracketed by BeginInit and EndInit.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(postItProjectBuilding3));
      ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
      this.SuspendLayout();
      // 
      // postItProjectBuilding3
      // 
      resources.ApplyResources(this, "$this");
      base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "postItProjectBuilding3";
      ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
