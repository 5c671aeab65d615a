/*
 * Shows a contact row as a one-line post-it. Its title label holds the name, optionally prefixed
 * by the company, and its tooltip holds the address details. The class also implements
 * ICommunicationMenuOwner so the post-it's context menu can gain a communication submenu. On each
 * popup a cCommunicationMenuHandler, created on first use, is bound to the row's ID, phone, mobile
 * and email columns and rebuilds that submenu for this single row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;


namespace Belmeza.Main.Portal
  {
  /// <summary>
  /// Anzeige einzeiling
  /// </summary>
  public class postItContactShort : postItContact, ICommunicationMenuOwner
    {
    protected Label txtTitle;
    private System.ComponentModel.IContainer components;
    protected cDwPictureBox picLogo;


    private void InitializeComponent()
      {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(postItContactShort));
      this.txtTitle = new System.Windows.Forms.Label();
      this.picLogo = new Belmeza.Utility.ControlLib.cDwPictureBox();
      ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
      this.SuspendLayout();
      // 
      // txtTitle
      // 
      resources.ApplyResources(this.txtTitle, "txtTitle");
      this.txtTitle.BackColor = System.Drawing.Color.Transparent;
      this.txtTitle.Name = "txtTitle";
      this.txtTitle.UseMnemonic = false;
      // 
      // picLogo
      // 
      resources.ApplyResources(this.picLogo, "picLogo");
      this.picLogo.BackColor = System.Drawing.SystemColors.Control;
      this.picLogo.extendedSizeMode = Belmeza.Utility.ControlLib.ExtendedSizeModeT.expand;
      this.picLogo.Name = "picLogo";
      this.picLogo.TabStop = false;
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.picLogo);
      this.Controls.Add(this.txtTitle);
      this.Name = "postItContactShort";
      ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
      this.ResumeLayout(false);

      }


    /// <summary>
    /// construction
    /// </summary>
    public postItContactShort()
      {
      InitializeComponent();
      commonConstructor(new Control[] { txtTitle });
      // Only the parameterless constructor applies the headline font through
      // postItProject.setHeadlineFont.
      postItProject.setHeadlineFont(txtTitle);
      }


    /// <summary>
    /// construction
    /// </summary>
    public postItContactShort(SchemaPortalContact.tContactRow contactRow, bool companyInTitle)
      : base(contactRow)
      {
      InitializeComponent();
      commonConstructor(new Control[] { txtTitle });

      StringBuilder toolTipText = new StringBuilder(150);
      SchemaPortalContact.tContactDataTable table = (SchemaPortalContact.tContactDataTable)_contactRow.Table;
      // The row is read through the column indexer, so a null column yields DBNull, which formats
      // as an empty string and leaves a blank line in the tooltip.
      toolTipText.AppendFormat("{0}\n", _contactRow[table.compNameColumn]);
      toolTipText.AppendFormat("{0} {1}\n", _contactRow[table.nameColumn], _contactRow[table.firstNameColumn]);
      toolTipText.AppendFormat("{0}\n", _contactRow[table.cityColumn]);
      toolTipText.AppendFormat("{0}\n", _contactRow[table.streetColumn]);
      toolTipText.AppendFormat("{0}", _contactRow[table.contactTypeColumn]);
      toolTip1.SetToolTip(txtTitle, toolTipText.ToString());

      StringBuilder title = new StringBuilder(50);
      // With companyInTitle, the label and the control grow to 32 pixels and the company name, cut
      // to 20 characters, comes before the person. For example, compName "A", firstName "B" and
      // name "C" give "A | B C".
      if (companyInTitle)
        {
        txtTitle.Height = 32;
        Height = 32;
        if (!contactRow.IscompNameNull())
          {
          title.Append(Belmeza.Utility.dw.cutString(contactRow.compName, 20).Trim());
          title.Append(" | ");
          }
        }

      if (!contactRow.IsfirstNameNull())
        {
        title.Append(contactRow.firstName.Trim());
        title.Append(' ');
        }
      title.Append(contactRow.name.Trim());

      string titleText = title.ToString().Trim();
      // If the built title is empty after trimming, the uncut company name is shown instead, or
      // empty text when that is null too.
      if (titleText.Length > 0)
        txtTitle.Text = titleText;
      else
        txtTitle.Text = contactRow.IscompNameNull() ? "" : contactRow.compName;

      if (!contactRow.IslogoNull())
        {
        picLogo.ExtendedImage = contactRow.logo;
        int deltaWidth = picLogo.optimizeWidth(false);
        // A nonzero width change from optimizeWidth moves the logo left and shrinks the title by
        // the same amount. Without a logo the title takes the full control width.
        if (deltaWidth != 0)
          {
          picLogo.Left -= deltaWidth;
          txtTitle.Width -= deltaWidth;
          }
        }
      else
        {
        picLogo.Visible = false;
        txtTitle.Width = Width;
        }
      }


    /* ICommunicationMenu Members */


    #region ICommunicationMenuOwner Members


    string ICommunicationMenuOwner.txt
      {
      get { return txtTitle.Text; }
      }

    IWin32Window ICommunicationMenuOwner.owner
      {
      get { return this; }
      }

    /// <summary>
    /// The communication items go into mcPostIt after the _mciDocument entry, since insertBefore is
    /// false.
    /// </summary>
    ToolStripItemCollection ICommunicationMenuOwner.menuStripInfo(out IDwMenuItem mciReference, out bool insertBefore)
      {
      mciReference = _mciDocument;
      insertBefore = false;
      return mcPostIt.Items;
      }


    /// <summary>
    /// Returns the same menu position as menuStripInfo but with insertBefore set to true.
    /// </summary>
    private ToolStripItemCollection mciReference(out IDwMenuItem mciReference, out bool insertBefore)
      {
      insertBefore = true;
      mciReference = _mciDocument;
      return mcPostIt.Items;
      }


    #endregion


    private Belmeza.Utility.ControlLib.cCommunicationMenuHandler _communicationMenuHandler = null;

    #region Event methods

    protected override void mcPostIt_Popup(object sender, EventArgs e)
      {
      base.mcPostIt_Popup(sender, e);

      // The handler is built only on the first popup and bound to column names taken from the
      // row's table. The web column name is null, so no web address is used. Later popups only
      // reset the existing handler.
      if (_communicationMenuHandler == null)
        {
        _communicationMenuHandler = new cCommunicationMenuHandler(this, true, true, true, true, true, false);

        SchemaPortalContact.tContactDataTable table = (SchemaPortalContact.tContactDataTable)_contactRow.Table;
        _communicationMenuHandler.columnNameCompanyId = table.companyIdColumn.ColumnName;
        _communicationMenuHandler.columnNamePersonId = table.personIdColumn.ColumnName;
        _communicationMenuHandler.columnNamePhone = table.phoneColumn.ColumnName;
        _communicationMenuHandler.columnNameMobile = table.mobileColumn.ColumnName;
        _communicationMenuHandler.columnNameEmail = table.emailColumn.ColumnName;
        _communicationMenuHandler.columnNameWeb = null;
        }
      else
        _communicationMenuHandler?.reset();

      // The submenu is filled from an array holding only this post-it's row.
      _communicationMenuHandler.setCommunicationContextSubMenu(new DataRow[] { _contactRow }, true, true, true, true);
      return;
      }
    #endregion

    }
  }
