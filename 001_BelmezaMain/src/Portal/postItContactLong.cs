/*
 * Shows one portal contact row as a multi-line post-it card with labels, a mail button, a phone
 * button and an optional logo. The constructor that takes a row fills each label and tooltip once.
 * It enables each button only when its column has a value. The click handlers read the row kept by
 * the base class (_contactRow) and pass it to the Outlook mail helper or the telephony dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Belmeza.Utility.ControlLib;
using Belmeza.Utility.Basics;
using Belmeza.Utility.Tapi3;


namespace Belmeza.Main.Portal
  {
  public class postItContactLong : postItContact
    {
    private Label lblCompName;
    private Label lblName;
    private Label lblCity;
    private Label lblStreet;
    private Label lblContactType;
    private Panel panel1;
    private cDwButton cmdPhone;
    private cDwButton cmdMail;
    private System.ComponentModel.IContainer components;
    protected cDwPictureBox picLogo;


    private void InitializeComponent()
      {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(postItContactLong));
      this.lblCompName = new System.Windows.Forms.Label();
      this.lblName = new System.Windows.Forms.Label();
      this.lblCity = new System.Windows.Forms.Label();
      this.lblStreet = new System.Windows.Forms.Label();
      this.lblContactType = new System.Windows.Forms.Label();
      this.panel1 = new System.Windows.Forms.Panel();
      this.cmdMail = new cDwButton();
      this.picLogo = new Belmeza.Utility.ControlLib.cDwPictureBox();
      this.cmdPhone = new cDwButton();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
      this.SuspendLayout();
      // 
      // lblCompName
      // 
      resources.ApplyResources(this.lblCompName, "lblCompName");
      this.lblCompName.BackColor = System.Drawing.Color.Transparent;
      this.lblCompName.Name = "lblCompName";
      this.lblCompName.UseMnemonic = false;
      // 
      // lblName
      // 
      resources.ApplyResources(this.lblName, "lblName");
      this.lblName.BackColor = System.Drawing.Color.Transparent;
      this.lblName.Name = "lblName";
      this.lblName.UseMnemonic = false;
      // 
      // lblCity
      // 
      resources.ApplyResources(this.lblCity, "lblCity");
      this.lblCity.BackColor = System.Drawing.Color.Transparent;
      this.lblCity.Name = "lblCity";
      this.lblCity.UseMnemonic = false;
      // 
      // lblStreet
      // 
      resources.ApplyResources(this.lblStreet, "lblStreet");
      this.lblStreet.BackColor = System.Drawing.Color.Transparent;
      this.lblStreet.Name = "lblStreet";
      this.lblStreet.UseMnemonic = false;
      // 
      // lblContactType
      // 
      resources.ApplyResources(this.lblContactType, "lblContactType");
      this.lblContactType.BackColor = System.Drawing.Color.Transparent;
      this.lblContactType.Name = "lblContactType";
      this.lblContactType.UseMnemonic = false;
      // 
      // panel1
      // 
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.BackColor = System.Drawing.Color.Silver;
      this.panel1.Controls.Add(this.cmdMail);
      this.panel1.Controls.Add(this.picLogo);
      this.panel1.Controls.Add(this.cmdPhone);
      this.panel1.Name = "panel1";
      // 
      // cmdMail
      // 
      resources.ApplyResources(this.cmdMail, "cmdMail");
      this.cmdMail.ForeColor = System.Drawing.Color.Silver;
      this.cmdMail.imageResource = "mailGraphics";
      this.cmdMail.Name = "cmdMail";
      this.cmdMail.transparent = System.Drawing.Color.Red;
      this.cmdMail.Click += new System.EventHandler(this.cmdMail_Click);
      // 
      // picLogo
      // 
      resources.ApplyResources(this.picLogo, "picLogo");
      this.picLogo.BackColor = System.Drawing.SystemColors.Control;
      this.picLogo.extendedSizeMode = Belmeza.Utility.ControlLib.ExtendedSizeModeT.expand;
      this.picLogo.Name = "picLogo";
      this.picLogo.TabStop = false;
      // 
      // cmdPhone
      // 
      resources.ApplyResources(this.cmdPhone, "cmdPhone");
      this.cmdPhone.ForeColor = System.Drawing.Color.Silver;
      this.cmdPhone.imageResource = "phoneGraphics";
      this.cmdPhone.Name = "cmdPhone";
      this.cmdPhone.transparent = System.Drawing.Color.Red;
      this.cmdPhone.Click += new System.EventHandler(this.cmdPhone_Click);
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.lblStreet);
      this.Controls.Add(this.lblCity);
      this.Controls.Add(this.lblName);
      this.Controls.Add(this.lblCompName);
      this.Controls.Add(this.lblContactType);
      this.Name = "postItContactLong";
      this.panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
      this.ResumeLayout(false);

      }


    /// <summary>
    /// construction
    /// </summary>
    public postItContactLong()
      {
      InitializeComponent();
      commonConstructor(new Control[] { lblCompName, lblName, lblCity, lblStreet, lblContactType, panel1 });
      }


    /// <summary>
    /// construction
    /// </summary>
    public postItContactLong(SchemaPortalContact.tContactRow contactRow)
      : base(contactRow)
      {
      InitializeComponent();
      commonConstructor(new Control[] { lblCompName, lblName, lblCity, lblStreet, lblContactType, panel1 });

      toolTip1.SetToolTip(lblCompName, rscPortalPICaptions.postItContactLong_Constructor1);
      toolTip1.SetToolTip(lblName, rscPortalPICaptions.postItContactLong_Constructor2);
      toolTip1.SetToolTip(lblCity, rscPortalPICaptions.postItContactLong_Constructor3);
      toolTip1.SetToolTip(lblStreet, rscPortalPICaptions.postItContactLong_Constructor4);
      toolTip1.SetToolTip(lblContactType, rscPortalPICaptions.postItContactLong_Constructor5);

      lblCompName.Text = contactRow.IscompNameNull() ? "" : contactRow.compName;
      // Name comes before firstName, and Trim drops the trailing space when firstName is null, so
      // name "X" with no firstName gives "X", not "X ".
      lblName.Text = string.Format("{0} {1}", contactRow.name, contactRow.IsfirstNameNull() ? "" : contactRow.firstName).Trim();
      lblCity.Text = contactRow.IscityNull() ? "" : contactRow.city;
      lblStreet.Text = contactRow.IsstreetNull() ? "" : contactRow.street;
      lblContactType.Text = contactRow.IscontactTypeNull() ? "" : contactRow.contactType;

      // The mail button is enabled only when the row has an email, and its tooltip then shows the
      // address itself.
      bool hasMail = !contactRow.IsemailNull();
      cmdMail.Enabled = hasMail;
      if (hasMail)
        toolTip1.SetToolTip(cmdMail, contactRow.email);

      // The same flag is reused for the phone column, so the phone button is enabled only when a
      // phone number exists.
      hasMail = !contactRow.IsphoneNull();
      cmdPhone.Enabled = hasMail;
      if (hasMail)
        toolTip1.SetToolTip(cmdPhone, contactRow.phone);


      if (!contactRow.IslogoNull())
        {
        picLogo.ExtendedImage = contactRow.logo;
        // optimizeWidth returns a width change, and a nonzero value moves the logo left by that
        // amount. Without a logo the picture box is hidden.
        int deltaWidth = picLogo.optimizeWidth(false);
        if (deltaWidth != 0)
          picLogo.Left -= deltaWidth;
        }
      else
        picLogo.Visible = false;
      }


    /* Sender */

    private void cmdMail_Click(object sender, EventArgs e)
      {
      string email = null;
      sIdOt relObject = sIdOt.Empty;
      // A linked person is preferred over a linked company. Only when neither ID exists is the raw
      // email address passed, and then no recipient list is built.
      if (!_contactRow.IspersonIdNull())
        relObject = new sIdOt(_contactRow.personId, objectT.hidPerson);
      else if (!_contactRow.IscompanyIdNull())
        relObject = new sIdOt(_contactRow.companyId, objectT.hidCompany);
      else 
        email = _contactRow.email;
      
      Belmeza.OutlookTools.cOutlook.createMail(this, email, relObject.empty ? null : Belmeza.Outlook.cOutlookConnect.iOutlook.createRecipientContactList(relObject));
      }


    private void cmdPhone_Click(object sender, EventArgs e)
      {
      // A missing company or person ID is passed to the telephony dialog as -1.
      int companyId = _contactRow.IscompanyIdNull() ? -1 : _contactRow.companyId;
      int personId = _contactRow.IspersonIdNull() ? -1 : _contactRow.personId;
      fDwTapi3.openTapi3(_contactRow.phone, _contactRow.name, companyId, personId);
      }



    /* Overridden methods */

    protected override void OnPaint(PaintEventArgs e)
      {
      base.OnPaint(e);

      // The pen colour comes from the current BackColor through dimmed, with 10 taken off the blue
      // channel first. Lines are drawn under the type, company, name and city labels but not the
      // street label.
      System.Drawing.Pen p = new System.Drawing.Pen(Color.FromArgb(dimmed(BackColor.R), dimmed(BackColor.G), dimmed(BackColor.B-10)), 1);

      e.Graphics.DrawLine(p, lblContactType.Left, lblContactType.Bottom, lblContactType.Right, lblContactType.Bottom);
      e.Graphics.DrawLine(p, lblCompName.Left, lblCompName.Bottom, lblCompName.Right, lblCompName.Bottom);
      e.Graphics.DrawLine(p, lblName.Left, lblName.Bottom, lblName.Right, lblName.Bottom);
      e.Graphics.DrawLine(p, lblCity.Left, lblCity.Bottom, lblCity.Right, lblCity.Bottom);
      p.Dispose();
      }

    }
  }
