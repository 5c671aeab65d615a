using System.Linq;
using System.Windows.Forms;
using Belmeza.Main.Portal;
using Belmeza.Project;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Xunit;

namespace Belmeza.Tests.Portal
{
    /// <summary>
    /// fPortal's own entries (issue 6, job 7): showTab and showProject for other modules, the reminder
    /// window on first show, and closing with other windows open.
    /// </summary>
    [Collection("db")]
    public class fPortalEntriesTests
    {
        public fPortalEntriesTests(cDbFixture db) { }

        [Fact]
        public void other_modules_open_tabs_the_reminder_shows_and_closing_closes_the_other_windows()
        {
            dw.startModule = dw.startModuleT.mainProduct;
            dw.dwSetting[settingT.BelvaliaNews] = 999999999;
            using (var portal = new fPortal())
            {
                dw.startForm = portal;
                portal.Show();
                Application.DoEvents();
                // the reminder window (stand-in) is open
                Assert.Contains(Application.OpenForms.Cast<Form>(), f => f != portal && f.Text.Contains("Reminder"));

                IFPortal ip = portal;
                Assert.IsType<cPanelCommonInfo>(ip.showTab("tb_panelUserInfo"));
                // the project list is on the left panel, which the missing site licence removes
                Assert.False(ip.showProject(1));

                var other = new Form { Text = "other" };
                other.Show();
                portal.Close();
                Assert.True(other.IsDisposed);
                Assert.True(portal.IsDisposed);
            }
        }
    }
}
