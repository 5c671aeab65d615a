/*
 * Tests the centre tab panel of fPortal across two portal lifetimes. The tab shown when the first
 * portal closes is the one selected after the second portal opens. The licensed project panels and
 * the three activity portal views are built directly with the arguments their create methods would
 * pass after the licence check, then shown to check that they work. panelMain reaches the private
 * panelCenter field of the portal. Each portal test sets the start module and BelvaliaNews before
 * building fPortal; the last test sets BelvaliaNews to 0 for its second portal.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Belmeza.Activity.Gantt;
using Belmeza.Main.Portal;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;
using Xunit;

namespace Belmeza.Tests.Portal
{
    /// <summary>
    /// The centre tabs (issue 6, job 5): the tab shown when the portal closes is shown on the next
    /// start; licensed tabs (refused here) are tried behind their check.
    /// </summary>
    [Collection("db")]
    public class cPanelMainTests
    {
        public cPanelMainTests(cDbFixture db) { }

        private static cPanelMain panelMain(fPortal portal)
        {
            // panelCenter is private, so it is read by reflection.
            var center = (cPanelCenter)typeof(fPortal).GetField("panelCenter", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(portal);
            return center.panelMain;
        }

        [Fact]
        public void the_tab_shown_on_closing_is_shown_on_the_next_start_and_licensed_tabs_work_behind_the_check()
        {
            dw.startModule = dw.startModuleT.mainProduct;
            dw.dwSetting[settingT.BelvaliaNews] = 999999999;
            using (var portal = new fPortal())
            {
                portal.Show();
                Application.DoEvents();
                // showTab returns the panel of the tab it selects, which must be a
                // cPanelProgramStart.
                Assert.IsType<cPanelProgramStart>(panelMain(portal).showTab("tb_panelProgramStart"));
                // Closing saves the selected tab, which the second portal restores.
                portal.Close();
            }
            using (var portal = new fPortal())
            {
                portal.Show();
                Application.DoEvents();
                cPanelMain main = panelMain(portal);
                Assert.Equal("tb_panelProgramStart", main.tabCenter.SelectedTab.Name);

                // project info and project files: licensed, so created here as the tab would after its check
                foreach (string create in new[] { "createProjectInfoTab", "createProjectFilesTab" })
                {
                    // The non-public create methods are called with the argument "x".
                    var panel = (cPanelCenterBase)typeof(cPanelMain).GetMethod(create, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { "x" });
                    // Each panel is put on the selected tab and brought to the front, the way the
                    // tab would show it.
                    main.tabCenter.SelectedTab.Controls.Add(panel);
                    panel.BringToFront();
                    Application.DoEvents();
                    Assert.True(panel.Visible);
                    // Each panel is closed before the next one is made, so only one is on the tab
                    // at a time.
                    panel.close();
                }
                portal.Close();
            }
        }

        [Fact]
        public void the_activity_views_show_the_project_selected_when_they_were_made()
        {
            // licensed tabs (refused here): made as their create methods make them after the check
            foreach (Func<cPanelCenterBase> make in new Func<cPanelCenterBase>[] {
                () => new cPanelActivityPortalView(42, "42,43"),
                () => new cPanelContractActivityPortalView(42, "42,43"),
                () => new cPanelServiceActivityPortalView(42, "42,43") })
            using (var host = new Form())
            {
                // Each view gets its own host form, which the using statement inside the loop
                // disposes after each check.
                cPanelCenterBase view = make();
                host.Controls.Add(view);
                host.Show();
                Application.DoEvents();
                // The view's single Gantt child records the project it loaded. With 42 as the
                // first argument, its last record must start with "project 42".
                Assert.StartsWith("project 42", view.Controls.OfType<cPanelActivityGanttViewBase>().Single().lastRecord);
            }
        }

        [Fact]
        public void the_restored_tab_stays_in_front_when_the_news_tab_is_removed_at_start()
        {
            dw.startModule = dw.startModuleT.mainProduct;
            dw.dwSetting[settingT.BelvaliaNews] = 999999999;
            using (var portal = new fPortal())
            {
                portal.Show();
                Application.DoEvents();
                panelMain(portal).showTab("tb_panelProgramStart");
                portal.Close();
            }
            dw.dwSetting[settingT.BelvaliaNews] = 0; // no news days left: restoreSettings removes the news tab
            using (var portal = new fPortal())
            {
                portal.Show();
                Application.DoEvents();
                cPanelMain main = panelMain(portal);
                // The news tab is gone, and the restored tab is still the selected one.
                Assert.False(main.tabCenter.TabPages.ContainsKey("tb_panelBelvaLiaNews"));
                Assert.Equal("tb_panelProgramStart", main.tabCenter.SelectedTab.Name);
                portal.Close();
            }
        }
    }
}
