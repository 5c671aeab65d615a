/*
 * Shows one news item as a card with a headline, optional description, priority icon, optional
 * picture and a button that opens the item's URL and/or linked object. fillAndFormat copies a news
 * row into the controls, enables the link menu items it finds data for, and sizes the card to its
 * content. Mouse handlers on the card and on each child track a press followed by a left release
 * to mark the card selected and raise Selected. The context menu's hide item sets the news status
 * to read through the row's dataset and then calls RefreshList. formClosing drops the row, the
 * callback and the mouse handlers, and Dispose calls it first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;
using Belmeza.Project;
using Belmeza.Project.News;

using Belmeza.Main.Portal.Resources;


namespace Belmeza.Main.Portal {
public class postItNews: cDwPanel {

    /// <summary>
    /// Callback the owning list supplies; setStatusRead calls it with id -1 and updateData true
    /// after a news item is marked read.
    /// </summary>
    public delegate void dlgRefreshList(int id, bool updateData = true);
    public dlgRefreshList RefreshList;

    #region Designer
    private cDwContextMenuStrip mcPostIt;
    private ToolTip toolTip1;
    private Label txtName;
    private Label txtDescription;
    private cDwButton cmdShowLink;
    private PictureBox picPriority;
    private cDwPanel2 panel1;
    private System.ComponentModel.IContainer components;
    private PictureBox picture;
    private cDwToolStripMenuItem mciHide;
    private cDwContextMenuStrip mcShowLink;
    private cDwToolStripMenuItem mciShowUrl;
    private cDwToolStripMenuItem mciShowObject;

    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(postItNews));
        this.txtName = new Label();
        this.txtDescription = new Label();
        this.mcPostIt = new cDwContextMenuStrip(this.components);
        this.mciHide = new cDwToolStripMenuItem();
        this.toolTip1 = new ToolTip(this.components);
        this.cmdShowLink = new cDwButton();
        this.mcShowLink = new cDwContextMenuStrip(this.components);
        this.mciShowUrl = new cDwToolStripMenuItem();
        this.mciShowObject = new cDwToolStripMenuItem();
        this.picPriority = new PictureBox();
        this.panel1 = new cDwPanel2();
        this.picture = new PictureBox();
        this.mcPostIt.SuspendLayout();
        this.mcShowLink.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picPriority)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.picture)).BeginInit();
        this.SuspendLayout();
        //
        // txtName
        //
        resources.ApplyResources(this.txtName, "txtName");
        this.txtName.BackColor = SystemColors.Control;
        this.txtName.Name = "txtName";
        this.txtName.UseMnemonic = false;
        //
        // txtDescription
        //
        resources.ApplyResources(this.txtDescription, "txtDescription");
        this.txtDescription.BackColor = Color.Transparent;
        this.txtDescription.Name = "txtDescription";
        this.txtDescription.UseMnemonic = false;
        //
        // mcPostIt
        //
        this.mcPostIt.Items.AddRange(new ToolStripItem[] {
            this.mciHide});
        this.mcPostIt.Name = "mcPostIt";
        resources.ApplyResources(this.mcPostIt, "mcPostIt");
        this.mcPostIt.Opening += new System.ComponentModel.CancelEventHandler(this.mcPostIt_Popup);
        //
        // mciHide
        //
        this.mciHide.Name = "mciHide";
        resources.ApplyResources(this.mciHide, "mciHide");
        this.mciHide.Click += new EventHandler(this.mciHideNews_Click);
        //
        // cmdShowLink
        //
        resources.ApplyResources(this.cmdShowLink, "cmdShowLink");
        this.cmdShowLink.BackColor = SystemColors.Control;
        this.cmdShowLink.ContextMenuStrip = this.mcShowLink;
        this.cmdShowLink.Name = "cmdShowLink";
        this.cmdShowLink.UseVisualStyleBackColor = false;
        this.cmdShowLink.Click += new EventHandler(this.cmdShowLink_Click);
        //
        // mcShowLink
        //
        this.mcShowLink.Items.AddRange(new ToolStripItem[] {
            this.mciShowUrl,
            this.mciShowObject});
        this.mcShowLink.Name = "mcShowLink";
        resources.ApplyResources(this.mcShowLink, "mcShowLink");
        this.mcShowLink.Opening += new System.ComponentModel.CancelEventHandler(this.mcShowLink_Opening);
        //
        // mciShowUrl
        //
        resources.ApplyResources(this.mciShowUrl, "mciShowUrl");
        this.mciShowUrl.Name = "mciShowUrl";
        this.mciShowUrl.Click += new EventHandler(this.mciShowUrl_Click);
        //
        // mciShowObject
        //
        resources.ApplyResources(this.mciShowObject, "mciShowObject");
        this.mciShowObject.Name = "mciShowObject";
        this.mciShowObject.Click += new EventHandler(this.mciShowObject_Click);
        //
        // picPriority
        //
        this.picPriority.BackColor = SystemColors.Control;
        resources.ApplyResources(this.picPriority, "picPriority");
        this.picPriority.Name = "picPriority";
        this.picPriority.TabStop = false;
        //
        // panel1
        //
        resources.ApplyResources(this.panel1, "panel1");
        this.panel1.BackColor = SystemColors.Control;
        this.panel1.Name = "panel1";
        //
        // picture
        //
        resources.ApplyResources(this.picture, "picture");
        this.picture.Name = "picture";
        this.picture.TabStop = false;
        //
        // postItNews
        //
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = SystemColors.Window;
        this.ContextMenuStrip = this.mcPostIt;
        this.Controls.Add(this.picture);
        this.Controls.Add(this.picPriority);
        this.Controls.Add(this.cmdShowLink);
        this.Controls.Add(this.txtDescription);
        this.Controls.Add(this.txtName);
        this.Controls.Add(this.panel1);
        this.Name = "postItNews";
        this.mcPostIt.ResumeLayout(false);
        this.mcShowLink.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.picPriority)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.picture)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion Designer

    #region Data

    /// <summary>
    /// Optional menu of the containing list; when set, it is merged with this card's menu each time
    /// that menu opens.
    /// </summary>
    internal cDwContextMenuStrip mcContainer;

    private event EventHandler _postItSelected;

    private bool _selected = false;
    /// <summary>
    /// Colour shown while the card is not selected; the selected setter restores it when selection
    /// is cleared.
    /// </summary>
    private Color _backColor = SystemColors.Control;

    /// <summary>
    /// Row shown by this card, set by fillAndFormat and cleared by formClosing; selectedId returns
    /// -1 while it is null.
    /// </summary>
    private SchemaNewsDisplay.tNewsRow _newsRow = null;

    /// <summary>
    /// Set by a mouse press over the card or any child and cleared on mouse up over the card itself
    /// or on leaving it; a release only selects when a press was recorded.
    /// </summary>
    private bool _mousePressed = false;
    #endregion Data

    #region Constructor, Destructor
    public postItNews() : base() {
        InitializeComponent();

        postItProject.setHeadlineFont(txtName);

        // Children get the handlers as well because mouse events over a child do not reach this
        // panel's own OnMouseDown and OnMouseUp overrides; only the controls present after
        // InitializeComponent are hooked.
        foreach (Control ctl in Controls) {
            ctl.MouseUp += mouseUpAnyControl;
            ctl.MouseDown += mouseDownAnyControl;
        }
    }

    /// <summary>
    /// Also called from Dispose, so it can run more than once; removing handlers that are already
    /// gone is harmless.
    /// </summary>
    public override void formClosing() {
        _newsRow = null;

        foreach (Control ctl in Controls) {
            ctl.MouseUp -= mouseUpAnyControl;
            ctl.MouseDown -= mouseDownAnyControl;
        }

        RefreshList = null;

        base.formClosing();
    }


    protected override void Dispose(bool disposing) {
        formClosing();

        // The priority and picture images are created in fillAndFormat and owned by this card, so
        // they are disposed here.
        if (picPriority.Image != null) {
            picPriority.Image.Dispose();
            picPriority.Image = null;
        }

        if (picture.Image != null) {
            picture.Image.Dispose();
            picture.Image = null;
        }

        if (disposing && components != null) {
            components.Dispose();
        }

        base.Dispose(disposing);
    }
    #endregion Constructor, Destructor


    #region Properties
    public event EventHandler Selected {
        add { _postItSelected += value; }
        remove { _postItSelected -= value; }
    }

    /// <summary>
    /// The setter paints the new colour at once, whatever the selection state.
    /// </summary>
    public Color backColor {
        get { return _backColor; }
        set {
            _backColor = value;
            this.BackColor = _backColor;
        }
    }

    public int selectedId {
        get {
            if (_newsRow !=  null) {
                return _newsRow.id;
            }
            return -1;
        }
    }

    public SchemaNewsDisplay.tNewsRow newsRow => _newsRow;

    public bool selected {
        get { return _selected; }
        set {
            _selected = value;
            this.BackColor = (_selected ? Color.AntiqueWhite : _backColor);
        }
    }
    #endregion Properties


    #region Event Handler
    protected override void OnMouseDown(MouseEventArgs e) {
        base.OnMouseDown(e);
        mouseDownAnyControl(this, e);
    }

    private void mouseDownAnyControl(object sender, MouseEventArgs e) {
        _mousePressed = true;
    }

    protected override void OnMouseUp(MouseEventArgs e) {
        base.OnMouseUp(e);
        // The shared handler runs before the flag is cleared because it only acts while
        // _mousePressed is true.
        mouseUpAnyControl(this, e);

        _mousePressed = false;
    }

    /// <summary>
    /// The Selected event fires only on the change from unselected to selected, so clicking an
    /// already selected card raises nothing; focus still moves to the parent.
    /// </summary>
    private void mouseUpAnyControl(object sender, MouseEventArgs e) {
        if (e.Button != MouseButtons.Left  ||  !_mousePressed) {
            return;
        }

        if (!_selected) {
            selected = true;
            if (_postItSelected != null) {
                _postItSelected(this, new EventArgs());  // internal call; in selected controls eventhandler is available
            }
        }
        Parent.Focus();
    }

    protected override void OnMouseLeave(EventArgs e) {
        base.OnMouseLeave(e);
        _mousePressed = false;
    }
    #endregion Event Handler


    #region Format List
    /// <summary>
    /// Sets Width to the given width and Height to the content: headline, then description, then
    /// picture, with the height ending at the last visible element. Menu items and the link button
    /// are only ever enabled here, never disabled.
    /// </summary>
    internal void fillAndFormat(SchemaNewsDisplay.tNewsRow newsRow, int width) {
        _newsRow = newsRow;

        this.Width = width;

        if (!_newsRow.IsnameNull()) {
            txtName.Text = _newsRow.name;
        }

        // Items not yet displayed get a red headline.
        if (!_newsRow.displayed) {
            txtName.ForeColor = Color.Red;
        }

        toolTip1.SetToolTip(txtName, string.Format("{0}: {1:g}", _newsRow.userPersonName, _newsRow.changedOn));

        // meta-data / attributes
        StringBuilder toolTip = null;

        // An empty URL counts as no URL.
        if (!_newsRow.IsurlNull()  &&  _newsRow.url != "") {
            mciShowUrl.Enabled = true;
            mciShowUrl.Tag = _newsRow.url;

            toolTip = new StringBuilder();
            toolTip.Append(_newsRow.url);
        }

        // The link button tooltip lists the URL and the object name on separate lines, e.g. only a
        // URL gives one line, both give the URL then the object name.
        if (!_newsRow.IsidOtLinkNull()) {
            sIdOt idOt = sIdOt.unpack(_newsRow.idOtLink);
            mciShowObject.Enabled = true;
            mciShowObject.Tag = idOt;
            mciShowObject.Text = idOt.fullNameExt;

            if (toolTip == null) {
                toolTip = new StringBuilder();
            } else {
                toolTip.AppendLine();
            }
            toolTip.Append(mciShowObject.Text);
        }

        if (toolTip != null) {
            cmdShowLink.Enabled = true;
            this.toolTip1.SetToolTip(cmdShowLink, toolTip.ToString());
        }

        // priority icons
        switch (_newsRow.priority) {
            case 0:
                picPriority.Image = dw.loadIcon("ico.light-green.ico", 16, true).ToBitmap();
                toolTip1.SetToolTip(picPriority, rscPortalPICaptions.postItNews_Constructor1);
                break;
            case 1:
                picPriority.Image = dw.loadIcon("ico.light-yellow.ico", 16, true).ToBitmap();
                toolTip1.SetToolTip(picPriority, rscPortalPICaptions.postItNews_Constructor2);
                break;
            case 2:
                picPriority.Image = dw.loadIcon("ico.light-red.ico", 16, true).ToBitmap();
                toolTip1.SetToolTip(picPriority, rscPortalPICaptions.postItNews_Constructor3);
                break;
        }


        // 2nd line: description
        if (_newsRow.IsdescriptionNull()) {
            // Without a description the picture moves up into the description's place.
            txtDescription.Visible = false;
            picture.Top = txtDescription.Top;
        } else {
            // The order avoids a moment where the minimum width exceeds the maximum: growing sets
            // the maximum first, shrinking sets the minimum first. A height of 0 sets no height
            // limit.
            if (Width > txtDescription.Width) {
                txtDescription.MaximumSize = new Size(Width, 0);
                txtDescription.MinimumSize = new Size(Width, 0);
            } else {
                txtDescription.MinimumSize = new Size(Width, 0);
                txtDescription.MaximumSize = new Size(Width, 0);
            }
            txtDescription.Text = newsRow.description;

            // Leaves a 3 px gap between the description and the picture.
            picture.Top = txtDescription.Bottom + 3;
        }

        if (_newsRow.IspictureNull()) {
            picture.Visible = false;
            // The card ends at the description's bottom or, when it is hidden, at its top.
            Height = (txtDescription.Visible ? txtDescription.Bottom : txtDescription.Top);
        } else {
            picture.Width = Width;

            // The result is always a new Bitmap that does not depend on the stream, so the picture
            // stays usable after the stream and temporary bitmap are disposed.
            using (var imageStream = new System.IO.MemoryStream(_newsRow.picture)) {
                using (var tmpbmp = new Bitmap(imageStream)) {
                    // Images more than twice the box width are scaled down to twice the client
                    // size, keeping aspect ratio; e.g. a 2000 px image in a 300 px box is reduced
                    // to fit 600 px wide. Smaller images are copied as they are.
                    if (tmpbmp.Width > 2*picture.Width) {
                        Size newSize = cImage.reduceSizeMaintainAspectRatio(
                            new Size(2*picture.ClientSize.Width, 2*picture.ClientSize.Height),
                            tmpbmp.Size, true);

                        // A zero width from the reduction leaves no image, which falls through to
                        // the hidden-picture branch below.
                        if (newSize.Width > 0) {
                            picture.Image = cImage.createScaledBmp(tmpbmp, newSize, ExtendedSizeModeT.zoom);
                        }
                    } else {
                        picture.Image = new Bitmap(tmpbmp);
                    }
                    imageStream.Close();
                }
            }

            if (picture.Image == null) {
                picture.Visible = false;
                Height = (txtDescription.Visible ? txtDescription.Bottom : txtDescription.Top);
            } else {
                // Height over width of the image, e.g. a 600x300 image gives 0.5, so in a 300 px
                // box the height becomes 150.
                double ratio = (double)picture.Image.Height / (double)picture.Image.Width;

                // Scaled pictures always fill the box width. Unscaled ones are centred at natural
                // size: a 200x100 image in a 300 px box keeps height 100, while wider images get
                // the width-proportional height.
                if (_newsRow.scalePicture) {
                    picture.SizeMode = PictureBoxSizeMode.Zoom;
                    picture.Height = (int)Math.Ceiling(ratio * picture.Width);
                } else {
                    picture.SizeMode = PictureBoxSizeMode.CenterImage;
                    if (picture.Image.Width >= picture.Width) {
                        picture.Height = (int)Math.Ceiling(ratio * picture.Width);
                    } else {
                        picture.Height = picture.Image.Height;
                    }
                }
                Height = picture.Bottom;
            }
        }
    }
    #endregion Format List


    #region Context Menu
    /// <summary>
    /// Adds the container's items to this card's menu before it shows.
    /// </summary>
    private void mcPostIt_Popup(object sender, EventArgs e) {
        if (mcContainer != null) {
            mcContainer.mergeMenu(mcPostIt);
        }
    }

    #region Context Menu - News
    private void mciHideNews_Click(object sender, EventArgs e) {
        setStatusRead();
      }
    #endregion Context Menu - News
    #endregion Context Menu


    #region Show Link
    private void mcShowLink_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
        // With neither a URL nor an object there is nothing to offer, so the menu does not open.
        if (!mciShowUrl.Enabled  &&  !mciShowObject.Enabled) {
            e.Cancel = true;
            return;
        }

        // Menu texts are filled only when empty; the URL is shortened with cut to 40.
        if (mciShowUrl.Enabled  &&  mciShowUrl.Text.Length == 0) {
            mciShowUrl.Text = cStringExtensionMethods.cut((string)mciShowUrl.Tag, 40);
        }

        if (mciShowObject.Enabled) {
            if (mciShowObject.Text.Length == 0) {
                mciShowObject.Text = ((sIdOt)mciShowObject.Tag).fullNameExt;
            }
        }
    }

    private void mciShowUrl_Click(object sender, EventArgs e) {
        showLink();
    }

    private void mciShowObject_Click(object sender, EventArgs e) {
        showObject();
    }
    #endregion Show Link


    #region Database Changes
    private void setStatusRead() {
        try {
            ((cNewsDisplayDs)(_newsRow.Table.DataSet)).setNewsStatus(_newsRow.id, cNewsDs.newsStatusT.read);
            RefreshList(-1, true);
        } catch (Exception ex) {
            cDwMsg.error(rscPortalPIMessages.postItProject_mciHideProjectClick1, ex);
        }
    }
    #endregion Database Changes


    /// <summary>
    /// With both a URL and an object the choice menu opens; with only one, it is opened at once;
    /// with neither, nothing happens.
    /// </summary>
    private void cmdShowLink_Click(object sender, EventArgs e) {
        if (mciShowUrl.Enabled) {
            if (mciShowObject.Enabled) {
                // zeige Menu mit den möglichkeiten
                mcShowLink.show(cmdShowLink);
            } else {
                showLink();
            }
        } else {
            if (mciShowObject.Enabled) {
                showObject();
            }
        }
    }

    #region showObject & showLink
    /// <summary>
    /// The URL is passed through replaceAttribs before it is opened.
    /// </summary>
    private void showLink() {
        cExternalProgram.openFileOrUrl(
            ((string)mciShowUrl.Tag).replaceAttribs(true),
            -1, -1, null, true
            );
    }

    /// <summary>
    /// Objects of type pm open in the portal's PM panel; every other type is shown through the
    /// warehouse window.
    /// </summary>
    private void showObject() {
        sIdOt idOt = (sIdOt)mciShowObject.Tag;

        if (idOt.ot == objectT.pm) {
            PM.cPanelPortalPM.showPM(idOt);
        } else {
            cSwitchPanel.ShowFWarehouse(this, objectT._unknown, () => {  // method call must be done in FMain forms thread, FWarehouse not necessary created during startup!
                ((IFWarehouse)dw.fmWarehouse).showObject(this, idOt.id, idOt.ot, null, null);
            });
        }
    }
    #endregion showObject & showLink
}
}
