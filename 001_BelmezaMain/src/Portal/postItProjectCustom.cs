using System;
using System.Data;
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
  /// <summary>
  /// Note tile whose logo, title, tooltip and five lines come from the first custom detail row.
  /// Where a detail column is missing, it falls back to project fields.
  /// </summary>
  public class postItProjectCustom : postItProject {

    // Attribute
    // Menu navigate
    private cDwToolStripMenuItem _mciShowCustomer = null;
    private cDwToolStripMenuItem _mciShowEvent = null;
    private cDwToolStripMenuItem _mciShowBuilding = null;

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
    private postItProjectCustom() {
      InitializeComponent();
    }

    public postItProjectCustom(SchemaPortalProject.tProjectRow projectRow)
      : base(projectRow) {
      InitializeComponent();

      // project details
      //  -> logo
      //  -> 5 lines
      //     line1 - 5  -> string
      //     format1 - 5 -> string
      //     tooltip1 - 5 -> string
      // suche zuerst settings in den details

      SchemaPortalProject.tProjectCustomDetailRow[] mtProjectCustomDetailRows = projectRow.GettProjectCustomDetailRows();
      SchemaPortalProject.tProjectCustomDetailRow mProjectCustomDetailRow = null;
      DataTable dtProjectCustomDetail = null;
      DataColumn dcLogo = null;
      DataColumn dcTitle = null;
      DataColumn dcToolTip = null;
      DataColumn dcLineCount = null;
      // Only the first detail row is used. With no rows all column handles stay null and every
      // section below takes its project fallback.
      if(mtProjectCustomDetailRows.Length > 0) {
        mProjectCustomDetailRow = mtProjectCustomDetailRows[0];
        dtProjectCustomDetail = mProjectCustomDetailRow.Table;
        dcLogo = dtProjectCustomDetail.Columns["logo"];
        dcTitle = dtProjectCustomDetail.Columns["title"];
        dcToolTip = dtProjectCustomDetail.Columns["tooltipTitle"];
        dcLineCount = dtProjectCustomDetail.Columns["lineCount"];
      }
      // init logo
      byte[] bLogo = null;
      // A logo column in the detail overrides the project logo even when its cell is empty, and
      // then no logo is shown.
      if(dcLogo != null) {
        // im Detail ist eine Spalte vom Typ Logo
        bLogo = mProjectCustomDetailRow[dcLogo] as byte[];
      }
      else {
        // versuche Logo im Projekt aufzufinden
        if(!_projectRow.IslogoNull()) {
          bLogo = _projectRow.logo;
        }
      }
      if(bLogo != null) {
        this.picLogo.ExtendedImage = bLogo;
        // optimizeWidth returns how far the picture shrinks. The picture moves left by that
        // amount and the title shrinks by the same amount, so the title's right edge stays beside
        // the logo.
        int iResize = this.picLogo.optimizeWidth(false);
        if(iResize != 0) {
          this.picLogo.Left -= iResize;
          this.txtTitle.Width -= iResize;
        }
      }
      else {
        this.picLogo.Visible = false;
        this.txtTitle.Width = this.Width;
      }

      // init title
      string sTitle = null;
      if(dcTitle != null) {
        // im Detail ist eine Spalte vom Typ Title
        sTitle = mProjectCustomDetailRow[dcTitle] as string;
      }
      // A DBNull title cell gives null through "as string", so it falls back to portal name, then
      // name.
      if(sTitle == null) {
        // versuche Title im Projekt aufzufinden
        if(!_projectRow.IsportalNameNull()) {
          sTitle = _projectRow.portalName;
        }
        else if(!_projectRow.IsnameNull()) {
          sTitle = _projectRow.name;
        }
      }
      this.txtTitle.Text = sTitle;

      // init titleTooltip
      string mTitleToolTip = null;
      if(dcToolTip != null) {
        // im Detail ist eine Spalte vom Typ Tooltip
        mTitleToolTip = mProjectCustomDetailRow[dcToolTip] as string;
      }
      // The fallback tooltip holds code and name only, without a trailing newline because name
      // uses Append.
      if(mTitleToolTip == null) {
        // versuche Tooltip aus Projekt zu erzeugen
        System.Text.StringBuilder sbToolTip = new System.Text.StringBuilder();
        if(!_projectRow.IscodeNull()) {
          sbToolTip.AppendLine(_projectRow.code);
        }
        if(!_projectRow.IsnameNull()) {
          // location nicht erheben, da dies ein Tooltip ist ...
          sbToolTip.Append(_projectRow.name);
        }
        mTitleToolTip = sbToolTip.ToString();
      }
      this.toolTip1.SetToolTip(this.txtTitle, mTitleToolTip);

      // init lines
      Label[] lblLines = new Label[] { this.txt1, this.txt2, this.txt3, this.txt4, this.txt5 };
      if(mProjectCustomDetailRow != null) {
        for(int i = 0; i < 5; i++) {
          // Columns are looked up by name, line1 to line5, format1 to format5 and tooltip1 to
          // tooltip5. Any of them may be absent for any index.
          DataColumn dcLine = dtProjectCustomDetail.Columns["line" + (i + 1).ToString()];
          DataColumn dcFormat = dtProjectCustomDetail.Columns["format" + (i + 1).ToString()];
          // line
          if(dcLine != null) {
            // es gibt ein 'lineX'
            object o = mProjectCustomDetailRow[dcLine];
            if(dcFormat == null) {
              lblLines[i].Text = o.ToString();
            }
            else {
              // zusätzlich ein 'formatX' vorhanden
              string format = mProjectCustomDetailRow[dcFormat].ToString();
              // An empty format, including DBNull, shows the raw value. Otherwise the format
              // formats the value (formatLine).
              if(format.Length == 0) {
                lblLines[i].Text = o.ToString();
              }
              else {
                lblLines[i].Text = formatLine(o, format);
              }
            }
          }
          // tooltip
          DataColumn dcToolTipLine = dtProjectCustomDetail.Columns["tooltip" + (i + 1).ToString()];
          if(dcToolTipLine != null) {
            toolTip1.SetToolTip(lblLines[i], mProjectCustomDetailRow[dcToolTipLine].ToString());
          }
        }
      }
      // check LineCount
      if(dcLineCount != null) {
        int iClientHeight = this.ClientSize.Height;
        int iLineCount = 0;
        // lineCount meanings: -2 hides empty lines and closes the gaps, -1 hides trailing empty
        // lines, and n of 0 or more keeps the first n lines. A value that cannot be parsed leaves
        // the height unchanged.
        if(int.TryParse(mProjectCustomDetailRow[dcLineCount].ToString(), out iLineCount)) {
          if(iLineCount == -2) {
            // automatisch berechnen
            iClientHeight = this.txt1.Top;
            // welche Zeilen sind vorhanden
            for(int i = 0; i < 5; i++) {
              // On each empty line every later label moves up one slot. The height ends at the
              // bottom of the last non-empty line, or at txt1.Top if all are empty.
              if(lblLines[i].Text.Trim().Length == 0) {
                // die Zeile löschen
                lblLines[i].Visible = false;
                // Zeilen, die folgenden verschieben
                for(int k = 4; k > i; k--) {
                  lblLines[k].Location = lblLines[k - 1].Location;
                }
              }
              else {
              iClientHeight = lblLines[i].Bottom;
            }
            }
          }
          else {
            // lineCount bestimmt festlegung
            int iCount = Math.Max(iLineCount, 0);   // calc and take minus1 and minus2
            // Example: lineCount 3 hides txt5 and txt4 and sets the height to txt4.Top.
            for(int i = 4; i >= iCount; i--) {
              if(iLineCount == -1 && lblLines[i].Text.Trim().Length != 0) {
                //  if prior calcText != "" then use to past lineCount
                break;
              }
              lblLines[i].Visible = false;
              iClientHeight = lblLines[i].Top;
            }
          }
        }
        // anpassen
        this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, iClientHeight);
}
      }
      #endregion --------------------------------/

    /// <summary>
    /// A line's value in its format, for example format "N2" as "{0:N2}" would give it; for a text
    /// value, # in the format stands for the text. The query editor's preview shows lines the same way.
    /// </summary>
    internal static string formatLine(object value, string format) {
      return value is IFormattable formattable ? formattable.ToString(format, null)
           : value is string text && format.Contains("#") ? format.Replace("#", text) : value.ToString();
    }

    // Methods
    #region Menu navigate --------------------- {

    protected override void mciGoTo_Popup(object sender, EventArgs e) {
      base.mciGoTo_Popup(sender, e);
      if(_mciShowCustomer == null) {
        // Menüpunkte zur Navigation einfügen
        _mciShowCustomer = new cDwToolStripMenuItem(rscPortalPICaptions.postItProjectEvent_mciShowCustomer,
                                                    new EventHandler(mciShowCustomer_Click))
                                                  { DefaultItem = false };
        _mciShowEvent = new cDwToolStripMenuItem(rscPortalPICaptions.postItProjectEvent_mciShowEvent,
                                                 new EventHandler(mciShowEvent_Click))
                                               { DefaultItem = false };
        _mciShowBuilding = new cDwToolStripMenuItem(rscPortalPICaptions.postItProjectEvent_mciShowBuilding,
                                                    new EventHandler(mciShowBuilding_Click))
                                                  { DefaultItem = false };
        _mciGoTo.addItem(_mciShowCustomer);
        // Event and building entries are added only when licensed. They are still created and
        // their Enabled state set, so the lines below never meet a null.
        if(dw.checkLic(licenseT.Event)) {
          _mciGoTo.addItem(_mciShowEvent);
        }
        if(dw.checkLic(licenseT.Building)) {
          _mciGoTo.addItem(_mciShowBuilding);
        }
      }
      // check buttons
      _mciShowCustomer.Enabled = !_projectRow.IscustIdNull();
      _mciShowEvent.Enabled = !_projectRow.IseventIdNull();
      _mciShowBuilding.Enabled = !_projectRow.IsbuildIdNull();
    }
    #endregion --------------------------------/

    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(postItProjectCustom));
      ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
      this.SuspendLayout();
      // 
      // postItProjectCustom
      // 
      resources.ApplyResources(this, "$this");
      base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "postItProjectCustom";
      ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
