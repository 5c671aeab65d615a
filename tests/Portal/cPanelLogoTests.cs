/*
 * Tests the logo strip inside a shown form. Setting an image on the strip's picture box stores the
 * logo in tPortal. The settings menu opens fPortalSettings modally, and an Application.Idle
 * handler fills in and confirms that dialog from inside its message loop. The test then checks the
 * strip's height, its background colour and the colours of the user overlay. Right 5003 is granted
 * to the current user first, and the footer settings are reset at the end so other tests see their
 * defaults.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Belmeza.Main.Portal;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;
using Xunit;

namespace Belmeza.Tests.Portal
{
    /// <summary>
    /// The logo strip (issue 6, job 3): the logo kept in tPortal, the height and colours chosen in
    /// fPortalSettings, and the user's initials drawn on the strip's colour.
    /// </summary>
    [Collection("db")]
    public class cPanelLogoTests
    {
        public cPanelLogoTests(cDbFixture db) { }

        /// <summary>
        /// Reads a non-public instance field by name. If the name is wrong, GetField returns null
        /// and the GetValue call throws.
        /// </summary>
        private static T field<T>(Type type, object o, string name) =>
            (T)type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        [Fact]
        public void the_logo_is_saved_and_the_settings_dialog_sets_height_and_colours_of_the_strip()
        {
            dw.whDb.execute("DELETE FROM tPortal");
            // The right is deleted and then inserted, so the user holds exactly one row of it with
            // the value 15, whatever earlier runs left.
            dw.whDb.execute("DELETE FROM tUserRight WHERE rightId = 5003");
            cDbFixture.insert("INSERT INTO tUserRight (userName, rightId, rights) VALUES (?, 5003, 15)", dw.userName());
            dw.dwSetting[settingT.portal_floorFooter] = 0;

            using (var form = new Form { Size = new Size(1200, 600) })
            {
                var logo = new cPanelLogo { Dock = DockStyle.Top };
                form.Controls.Add(logo);
                // Showing the form and pumping messages creates the handles and lays out the strip
                // before its fields are used.
                form.Show();
                Application.DoEvents();
                var pic = field<cDwPictureBox>(typeof(cPanelLogo), logo, "picLogo");

                // the user loads a logo into the picture box
                pic.setExtendedImage(new Bitmap(200, 60), true);
                Assert.Equal(1, Convert.ToInt32(dw.whDb.dLookupSQL("SELECT count(*) FROM tPortal WHERE footerLogo IS NOT NULL", 0)));

                // menu Settings: height 150, background navy, text yellow, OK
                EventHandler idle = null;
                // mciSettings_Click blocks while the modal dialog is open. This handler therefore
                // runs inside the dialog's loop, returns while the dialog is not yet open, and
                // removes itself on first finding the dialog so it acts only once.
                idle = (s, e) =>
                {
                    fPortalSettings dialog = Application.OpenForms.OfType<fPortalSettings>().FirstOrDefault();
                    if (dialog == null) return;
                    Application.Idle -= idle;
                    // Automatic height is turned off so that the fixed value 150 is the one the
                    // strip takes.
                    field<CheckBox>(typeof(fPortalSettings), dialog, "chkFooterHeightAuto").Checked = false;
                    field<NumericUpDown>(typeof(fPortalSettings), dialog, "upDownFooterHeight").Value = 150;
                    field<cDwColorButton>(typeof(fPortalSettings), dialog, "colorBackgroundFooter").SelectedArgb = Color.Navy.ToArgb();
                    field<cDwColorButton>(typeof(fPortalSettings), dialog, "colorTextFooter").SelectedArgb = Color.Yellow.ToArgb();
                    field<Button>(typeof(fPortalSettings), dialog, "cmdOK").PerformClick();
                };
                Application.Idle += idle;
                typeof(cPanelLogo).GetMethod("mciSettings_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(logo, new object[] { null, EventArgs.Empty });
                // Pumping messages after the dialog closes lets the strip apply the saved settings
                // before the checks.
                Application.DoEvents();

                Assert.Equal(150, logo.Height);
                Assert.Equal(Color.Navy.ToArgb(), pic.BackColor.ToArgb());
                // Single requires exactly one overlay with this name on the picture box.
                cOverlay user = pic.overlayCollection.items.Cast<cOverlay>().Single(o => o.Name == "_lblUserButton");
                Assert.Equal(Color.Yellow.ToArgb(), user.ForeColor.ToArgb());
                // the initials are painted with the overlay's BackColor: that of the strip
                Assert.Equal(Color.Navy.ToArgb(), user.BackColor.ToArgb());
            }
            // Footer height and colours are restored to 0, white and black after the test.
            dw.dwSetting[settingT.portal_floorFooter] = 0;
            dw.dwSetting[settingT.portal_floorFooterBackgroundColor] = Color.White.ToArgb();
            dw.dwSetting[settingT.portal_floorFooterTextColor] = Color.Black.ToArgb();
        }
    }
}
