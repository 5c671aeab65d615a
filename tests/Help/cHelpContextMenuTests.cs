/*
 * Tests the help context menu and the error path of the news card's link opener. The first test
 * builds the menu with no owner, finds its items by name through find and clicks them, then checks
 * what cErrLog and cStandIn recorded. The second stores one news row whose address points at a
 * file that cannot exist and checks that exactly one error message lands in cDwMsg while the test
 * carries on. The constructor empties cDwMsg.messages, so each test starts with no recorded
 * messages.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Belmeza.Main;
using Belmeza.Main.Portal;
using Belmeza.StandIn;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib.MozBar;
using Xunit;

namespace Belmeza.Tests.Help
{
    /// <summary>
    /// The help menu as the portal's right icon bar opens it (issue 8): the log, licence and support
    /// mail entries; the framework's opener of links and web addresses (issue 15).
    /// </summary>
    [Collection("db")]
    public class cHelpContextMenuTests
    {
        /// <summary>The menu item named name among items and their drop-downs, null if there is none.</summary>
        internal static ToolStripItem find(ToolStripItemCollection items, string name)
        {
            // The search is depth-first. An item maps to itself when its Name matches, otherwise
            // to the result of searching its own drop-down. Items that neither match nor have a
            // drop-down map to null, and the first non-null result wins.
            return items.Cast<ToolStripItem>().Select(i => i.Name == name ? i : i is ToolStripDropDownItem d ? find(d.DropDownItems, name) : null)
                .FirstOrDefault(i => i != null);
        }

        public cHelpContextMenuTests(cDbFixture db)
        {
            // This clearing is needed because the second test calls Single on the collected
            // messages, which would fail if an earlier test had left any behind.
            cDwMsg.messages.Clear();
        }

        [Fact]
        public void log_licence_and_support_mail_entries_give_their_results()
        {
            using (var menu = new cHelpContextMenu(null))
            {
                ToolStripItem item(string name) => find(menu.Items, name);
                // remote support is not installed here; the portal's menu adds settings and users
                Assert.Null(item("mmiTeamviewer"));
                Assert.NotNull(item("mciSettings"));
                Assert.NotNull(item("mciUserAdmin"));

                // Logging starts off here, so the click below starts it and produces exactly one
                // trace file.
                Assert.False(cErrLog.logActive);
                item("mmiStartLog").PerformClick();
                // Single fails if the click made no trace file or more than one.
                string log = cErrLog.traceFileNames.Single();
                Assert.Contains("Logging started by user", File.ReadAllText(log));

                item("mmiLicense").PerformClick();
                Assert.Equal("Licence manager: no licence is present", cStandIn.shownTools.Last());

                item("mmiMailAtSupport").PerformClick();
                string mail = cStandIn.shownTools.Last();
                Assert.StartsWith("Mail client: new mail to support@vendor.example", mail);
                // The support mail attaches the trace file just started, so this check depends on
                // the logging click above.
                Assert.Contains("attachments: " + log, mail);
                Assert.Contains("-------- Supportinformation --------", mail);
            }
        }

        [Fact]
        public void a_link_that_cannot_be_opened_is_reported_and_the_program_goes_on()
        {
            // The GUID folder is never created, so this path can never exist.
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "news.pdf");
            // Both news tables are emptied so the panel builds exactly one card, the one that
            // Single expects below.
            dw.whDb.execute("DELETE FROM tNewsUser");
            dw.whDb.execute("DELETE FROM tNews");
            cDbFixture.insert("INSERT INTO tNews (name, url) VALUES ('Manual', ?)", missing);
            using (var news = new cPortalPanelNews { Width = 300 })
            {
                news.init(new MozItem());
                postItNews card = news.Controls.OfType<postItNews>().Single();
                // The handler is non-public, so it is invoked by reflection with a null sender,
                // the way a menu click would call it.
                typeof(postItNews).GetMethod("mciShowUrl_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(card, new object[] { null, EventArgs.Empty });
            }
            // These checks run after the panel is disposed: the failed link left an error-kind
            // message naming the path rather than an exception.
            Assert.Equal(MessageBoxIcon.Error, cDwMsg.messages.Single().kind);
            Assert.Contains(missing, cDwMsg.messages.Single().text);
        }
    }
}
