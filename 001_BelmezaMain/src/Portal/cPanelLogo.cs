/*
 * Shows a header strip: a logo picture with three overlays at its right end, namely the
 * out-of-office text, a round button with the user's initials, and the current date and time. On
 * load the stored logo is read from the first portal table row, and a timer starts that rewrites
 * the date at each full minute. Each time the picture box is about to show an image, the user's
 * location is read again and the overlays are laid out against the new height. A changed image is
 * written back to that row, and the context menu reads and writes user settings.
 */
using Belmeza.User;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Belmeza.Utility.Basics;
using Belmeza.Utility;
using Belmeza.Utility.ControlLib;
using System.DirectoryServices;

namespace Belmeza.Main.Portal
{
    public partial class cPanelLogo : cDwPanel
    {
        /// <summary>
        /// End of the current do-not-disturb period as returned by the location lookup; MinValue
        /// until showOutOfOffice first runs, which counts as not disturbed.
        /// </summary>
        private DateTime _endDoNotDisturb = DateTime.MinValue;
        public cPanelLogo()
        {
            InitializeComponent();
            // In the designer the overlays are not created, so the readonly overlay fields stay
            // null there.
            if (designTime)
                return;

            try
            {
                // Width 1 and AutoSize here are only a start; setPosition later sets the width
                // from the measured text.
                _lblOutOfOffice = new cOverlay { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point), Name = "_lblOutOfOffice", textAlign = ContentAlignment.TopRight, Width = 1, AutoSize = true };
                picLogo.overlayCollection.add(_lblOutOfOffice);
                // A click on the status text and a click on the initials button open the same
                // location dialog.
                _lblOutOfOffice.click += lblUser_click;

                _lblUserButton = new cUserButton() { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold, GraphicsUnit.Point), Name = "_lblUserButton", Size = new Size(35, 35) };
                picLogo.overlayCollection.add(_lblUserButton);
                _lblUserButton.click += lblUser_click;

                _lblDate = new cOverlay { Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point), Name = "_lblDate", textAlign = ContentAlignment.TopRight, Text = DateTime.Now.ToString("dd. MMM yyyy HH:mm"), AutoSize = true };
                picLogo.overlayCollection.add(_lblDate);

                // Only users with edit rights on the logo may change the picture and see the
                // settings item; everyone else gets a read-only picture box.
                Boolean edit = dw.userRights().hasUserRight(rightIds.Logo, rightsT.edit);
                picLogo.forcedReadOnly(!edit, true);
                mciSettings.Visible = edit;
            }
            catch (Exception ex)
            {
                // A failure here is reported, and the panel is still created with whatever was set
                // up before the error.
                cDwMsg.error(rscMessages.cPanelLogo_Constructor1, ex);
            }
        }

        private readonly cOverlay _lblOutOfOffice;
        private readonly cOverlay _lblDate;
        private readonly cUserButton _lblUserButton;
        /// <summary>
        /// Created only in startDateUpdate, inside the designer's components container, so the
        /// designer Dispose releases it with the panel.
        /// </summary>
        private System.Windows.Forms.Timer _dateTimer;

        private void lblUser_click(object sender, EventArgs e)
        {
            // The dialog is placed at the panel's top-right corner, converted from parent to
            // screen coordinates, and gets showOutOfOffice as a callback so the overlays are
            // refreshed after the user changes the location.
            fUserLocation.start(this, this.Parent.PointToScreen(new Point(this.Right, this.Top)), picLogo.BackColor, dw.dwSetting.Color(settingT.logoOutOfOfficeColor), showOutOfOffice);
        }

        private void showOutOfOffice()
        {
            string description;
            // Fills both the shown text and the end time of do-not-disturb; the button shows that
            // state only while the end time lies in the future.
            cUserConnect.iUser.getUserLocation(out description, out _endDoNotDisturb, true);
            _lblUserButton.doNotDisturb = _endDoNotDisturb > DateTime.Now;
            _lblOutOfOffice.Text = description;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Without a database connection no logo can be read, so neither the image nor the
            // clock is set up.
            if (designTime || dw.whDb == null)
                return;

            setImage();
            startDateUpdate();
        }

        private void picLogo_ExtendedImageChanged(object sender, EventArgs e)
        {
            try
            {
                using var ds = new cPortalDs(dw.whDb);
                // An empty table gets one new row with footer colour 0, so the logo always lands
                // in the first row, the same row setImage reads.
                ds.fill(false);
                SchemaPortal.tPortalRow row;
                if (ds.tPortal.Count == 0)
                {
                    row = ds.tPortal.NewtPortalRow();
                    row.footerColor = 0;
                    ds.tPortal.AddtPortalRow(row);
                }
                else
                    row = ds.tPortal[0];

                // DBNull from the picture box means the image was removed; the column is then
                // cleared instead of storing an empty array.
                if (picLogo.ExtendedImage == Convert.DBNull)
                    row.SetfooterLogoNull();
                else
                    row.footerLogo = (byte[])picLogo.ExtendedImage;
                ds.save();
            }
            catch (Exception ex)
            {
                cDwMsg.error(rscMessages.cPanelLogo_picLogo_ExtendedImageChanged1, ex);
            }
        }

        private void picLogo_BeforeDisplayImage(object sender, logoEventArgs e)
        {
            showOutOfOffice();
            // A missing bitmap passes height 0, which lets setPosition fall back to its default
            // height.
            setPosition(e.bmp != null ? e.bmp.Height : 0);
        }

        private void setImage()
        {
            using (var ds = new cPortalDs(dw.whDb))
            {
                ds.fill(true);
                if (ds.tPortal.Count > 0)
                {
                    var row = ds.tPortal[0];
                    // With a stored logo the method returns without laying out the overlays here.
                    if (!row.IsfooterLogoNull())
                    {
                        picLogo.ExtendedImage = row.footerLogo;
                        return;
                    }
                }
            }
            // No table row or no stored logo: lay out with image height 0, so the default height
            // is used.
            setPosition(0);
        }

        private void setPosition(int imageHeight)
        {
            // A configured height wins; 0 means use the image height, but at least 100. Either way
            // the result is capped at half the screen's working area. Example: setting 0, image 80
            // px, working area 1040 px gives min(520, max(80, 100)) = 100.
            int height = dw.dwSetting.Int(settingT.logoHeight);
            if (height == 0)
                height = Math.Max(imageHeight, 100);
            Height = Math.Min(Screen.GetWorkingArea(this).Height / 2, height);

            Size sizeOutOfOffice;
            Size sizeDate;
            using (var g = _lblOutOfOffice.CreateGraphics())
                sizeOutOfOffice = g.MeasureString(_lblOutOfOffice.Text, _lblOutOfOffice.Font).ToSize();
            using (var g = _lblDate.CreateGraphics())
                sizeDate = g.MeasureString("88. OOO 8888 88:88 ", _lblDate.Font).ToSize();

            // Text and button are centred vertically, clamped at 0 so that a strip lower than the
            // overlay does not push it above the top.
            _lblOutOfOffice.Top = _lblDate.Top = Math.Max(0, (Height - sizeOutOfOffice.Height) / 2);
            _lblUserButton.Top = Math.Max(0, (Height - _lblUserButton.Height) / 2);
            _lblDate.Width = sizeDate.Width;
            // Overlays are placed from right to left: date 20 px from the right edge, button 10 px
            // left of it, status text 10 px left of the button. Example: Width 1000, date width
            // 160, button 35, text width 120 give Lefts 820, 775 and 645.
            _lblDate.Left = Width - 20 - _lblDate.Width;
            _lblUserButton.Left = _lblDate.Left - 10 - _lblUserButton.Width;
            _lblOutOfOffice.Width = sizeOutOfOffice.Width;
            _lblOutOfOffice.Left = _lblUserButton.Left - 10 - _lblOutOfOffice.Width;

            _lblDate.ForeColor = _lblOutOfOffice.ForeColor = _lblUserButton.ForeColor = dw.dwSetting.Color(settingT.logoOutOfOfficeColor);
            picLogo.BackColor = dw.dwSetting.Color(settingT.logoBackColor);
        }

        private void startDateUpdate()
        {
            _dateTimer = new System.Windows.Forms.Timer(components);
            _dateTimer.Tick += dateTimer_Tick;
            // The first call is made directly, so the date is correct at once and the first
            // interval is computed.
            dateTimer_Tick(this, new EventArgs());
        }

        private void dateTimer_Tick(object sender, EventArgs e)
        {
            _lblDate.Text = DateTime.Now.ToString("dd. MMM yyyy HH:mm");
            var now = DateTime.Now;
            // Each tick aims the next one at the start of the coming minute. Example: at
            // 12:34:15.250 the interval is 60000 - 15250 = 44750 ms.
            _dateTimer.Interval = 60000 - (now.Second * 1000 + now.Millisecond);
            _dateTimer.Start();
        }

        private void mcLogo_Popup(object sender, CancelEventArgs e)
        {
            // Check marks are read from the settings each time the menu opens, so changes made
            // elsewhere show up.
            mciOptimizeDualScreen.Checked = !dw.dwSetting.Bool(settingT.noDualScreenOptimization);
            mciShowNewsOnStart.Checked = dw.dwSetting.Int(settingT.newsOnStart) < 0;
        }

        private void mciOptimizeDualScreen_Click(object sender, EventArgs e)
        {
            // The item does not check on click, so Checked is still the state shown before the
            // click; stored in a setting read as negated by mcLogo_Popup, it switches the option.
            dw.dwSetting[settingT.noDualScreenOptimization] = mciOptimizeDualScreen.Checked;
        }

        private void mciShowNewsOnStart_Click(object sender, EventArgs e)
        {
            // The item does not check on click, so Checked is still the state shown before the
            // click: a checked item stores 0 and an unchecked one -3; the popup reads any value
            // below 0 as checked.
            dw.dwSetting[settingT.newsOnStart] = mciShowNewsOnStart.Checked ? 0 : -3;
        }

        private void mciSettings_Click(object sender, EventArgs e)
        {
            // The logo is reloaded only when the settings dialog reports a change.
            if (fPortalSettings.start(this))
                setImage();
        }

        /// <summary>
        /// Overlay that paints the user's initials in a filled circle. In do-not-disturb state it
        /// draws the circle split diagonally, with colours swapped between the two halves.
        /// </summary>
        class cUserButton : cOverlay
        {
            private bool _doNotDisturb;
            private readonly string _initials;
            private Region _regionUL;
            private Region _regionBR;

            internal cUserButton()
            {
                var sb = new StringBuilder();
                var longName = dw.userNameLong();
                // Without a long name the initials come from the user directory: the account name
                // is looked up in the domain from USERDOMAIN, and exactly one hit gives the
                // given-name initial followed by the surname initial.
                if (longName == "")
                {
                    try
                    {
                        if (Environment.MachineName != "T2")
                        {
                            using (DirectoryEntry deSearchRoot = new DirectoryEntry("LDAP://" + Environment.GetEnvironmentVariable("USERDOMAIN")))
                            using (DirectorySearcher dsLDAP = new DirectorySearcher(deSearchRoot) { Filter = "(&(objectClass=user)(cn=" + escapeLdap(dw.userName()) + "))" })
                            using (SearchResultCollection rs = dsLDAP.FindAll())
                            {
                                if (rs.Count == 1)
                                {
                                    sb.Append(getProperty(rs[0], "givenName").cut(1));
                                    var surnameInitial = getProperty(rs[0], "sn").cut(1);
                                    if (surnameInitial.Length > 0)
                                        sb.Append(surnameInitial);
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    if (longName == "")
                        longName = dw.userName();
                }
                else
                {
                    if (longName.Length > 0)
                    {
                        // A long name in the form "Last, First" yields the first-name initial
                        // followed by the last-name initial, for example "Smith, Ann" gives "AS".
                        // Without a comma only the first character is used.
                        var ix = longName.IndexOf(", ");
                        if (ix >= 0)
                        {
                            ix += 2;
                            if (longName.Length > ix)
                                sb.Append(longName.Substring(ix, 1));
                        }
                        sb.Append(longName.Substring(0, 1));
                    }
                }
                _initials = sb.ToString().ToUpper();
                draw = drawUserGraphics;
            }

            protected override void Dispose(bool disposing)
            {
                _regionUL?.Dispose();
                _regionUL = null;
                _regionBR?.Dispose();
                _regionBR = null;
                base.Dispose(disposing);
            }

            internal bool doNotDisturb
            {
                set
                {
                    // Repaints only when the value actually changes, because the setter runs on
                    // every image display.
                    bool changed = _doNotDisturb != value;
                    _doNotDisturb = value;
                    if (changed)
                        invalidate();
                }
            }

            private static string escapeLdap(string value)
            {
                var sb = new StringBuilder();
                // Escapes the characters that have a meaning in an LDAP search filter as a
                // backslash plus two hex digits, so a name such as "a(b" becomes "a\28b" and
                // cannot alter the filter. A null input gives an empty string.
                foreach (var c in value ?? string.Empty)
                {
                    switch (c)
                    {
                        case '\\': sb.Append(@"\5c"); break;
                        case '*': sb.Append(@"\2a"); break;
                        case '(': sb.Append(@"\28"); break;
                        case ')': sb.Append(@"\29"); break;
                        case '\0': sb.Append(@"\00"); break;
                        default: sb.Append(c); break;
                    }
                }
                return sb.ToString();
            }

            private string getProperty(SearchResult searchResult, string PropertyName)
            {
                // Returns the first value of the property, or an empty string when the result
                // lacks it.
                if (searchResult.Properties.Contains(PropertyName))
                    return searchResult.Properties[PropertyName][0].ToString();
                return string.Empty;
            }

            private void createRegions(Rectangle rectCircle)
            {
                _regionUL?.Dispose();
                _regionBR?.Dispose();
                // Splits the circle's bounding square along the diagonal from top-right to
                // bottom-left: the first triangle is the upper-left half and the second the
                // lower-right half. Earlier regions are released first, because this runs on every
                // do-not-disturb repaint.
                using var gp = new System.Drawing.Drawing2D.GraphicsPath(new Point[] { new Point(rectCircle.X, rectCircle.Y), new Point(rectCircle.Right, rectCircle.Y), new Point(rectCircle.X, rectCircle.Bottom) }, new byte[] { (byte)System.Drawing.Drawing2D.PathPointType.Start, (byte)System.Drawing.Drawing2D.PathPointType.Line, (byte)System.Drawing.Drawing2D.PathPointType.Line });
                _regionUL = new Region(gp);
                using var gpb = new System.Drawing.Drawing2D.GraphicsPath(new Point[] { new Point(rectCircle.Right, rectCircle.Y), new Point(rectCircle.Right, rectCircle.Bottom), new Point(rectCircle.X, rectCircle.Bottom) }, new byte[] { (byte)System.Drawing.Drawing2D.PathPointType.Start, (byte)System.Drawing.Drawing2D.PathPointType.Line, (byte)System.Drawing.Drawing2D.PathPointType.Line });
                _regionBR = new Region(gpb);
            }

            private void drawUserGraphics(cOverlay overlay, Graphics g, Bitmap bmp, Rectangle bounds)
            {
                // Uses the largest square that fits, centred in the bounds. Example: bounds of 35
                // by 35 give a 35 px circle at the bounds' origin.
                var s = Math.Min(bounds.Width, bounds.Height);
                var rectCircle = new Rectangle(bounds.X + (bounds.Width - s) / 2, bounds.Y + (bounds.Height - s) / 2, s, s);
                _stringFormat.Alignment = StringAlignment.Center;
                _stringFormat.LineAlignment = StringAlignment.Center;
                using (var frgrndBrush = new SolidBrush(ForeColor))
                using (var bckgndBrush = new SolidBrush(BackColor))
                using (var frgrndPen = new Pen(ForeColor, 2))
                {

                    if (_doNotDisturb)
                    {
                        createRegions(rectCircle);
                        // The clip property hands out a copy and copies what it is given.
                        using var oldRegion = g.Clip;
                        // Upper-left half: the filled circle in the foreground colour with the
                        // initials in the background colour, as in normal state.
                        g.Clip = _regionUL;
                        g.FillEllipse(frgrndBrush, rectCircle);
                        g.DrawString(_initials, overlay.Font, bckgndBrush, rectCircle, _stringFormat);
                        g.Clip = oldRegion;
                        // Lower-right half with the colours inverted, followed by a ring inset 2
                        // px so that the circle's outline stays visible against the background.
                        g.Clip = _regionBR;
                        g.FillEllipse(bckgndBrush, rectCircle);
                        g.DrawString(_initials, overlay.Font, frgrndBrush, rectCircle, _stringFormat);
                        var ir = rectCircle;
                        ir.Inflate(-2, -2);
                        g.DrawEllipse(frgrndPen, ir);
                        g.Clip = oldRegion;
                    }
                    else
                    {
                        g.FillEllipse(frgrndBrush, rectCircle);
                        g.DrawString(_initials, overlay.Font, bckgndBrush, rectCircle, _stringFormat);
                    }
                }
            }
        }
    }
}
