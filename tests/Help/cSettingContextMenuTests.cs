using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Belmeza.Main;
using Belmeza.StandIn;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Xunit;

namespace Belmeza.Tests.Help
{
    /// <summary>
    /// The settings and user menus of the portal's help menu (issue 8): entries shown as the code and
    /// the (refused) licences say, and a tool opened with its follow-up call.
    /// </summary>
    [Collection("db")]
    public class cSettingContextMenuTests
    {
        public cSettingContextMenuTests(cDbFixture db)
        {
            cDwMsg.messages.Clear();
        }

        [Fact]
        public void entries_are_shown_as_the_code_says_and_open_their_tools()
        {
            using (var menu = new cHelpContextMenu(null))
            {
                ToolStripItem item(string name) => cHelpContextMenuTests.find(menu.Items, name);
                menu.Show(Point.Empty);
                var settings = (ToolStripDropDownItem)item("mciSettings").OwnerItem;
                settings.ShowDropDown();
                Assert.False(item("mciSettingsAdminPresets").Available);
                Assert.False(item("mciAlternateTextAdmin").Available);
                Assert.False(item("mciCreateFile").Available);
                Assert.False(item("mciAppointmentTypeAdmin").Available);
                Assert.True(item("mciUnits").Available);

                var mail = (ToolStripDropDownItem)item("mciMail");
                mail.ShowDropDown();
                Assert.False(item("mciMailFavorite").Available);
                // the mail administration needs its right (1003)
                Assert.False(item("mciMailProfile").Enabled);
                cDbFixture.insert("INSERT INTO tUserRight (userName, rightId, rights) VALUES (?, 1003, 4)", dw.userName());
                mail.HideDropDown();
                mail.ShowDropDown();
                Assert.True(item("mciMailProfile").Enabled);
                var addIn = (ToolStripMenuItem)item("mciMailActivateOutlook");
                Assert.False(addIn.Checked);
                addIn.PerformClick();
                Assert.True(addIn.Checked);
                Assert.Equal("Mail client add-in (not installed): True", cStandIn.shownTools.Last());
                // opening the mail menu again reads the add-in's state back: it is not installed
                mail.HideDropDown();
                mail.ShowDropDown();
                Assert.False(addIn.Checked);

                settings.HideDropDown();

                item("mciUserGroupAdmin").PerformClick();
                Assert.Equal("User group administration", cStandIn.shownTools.Last());
            }
        }
    }
}
