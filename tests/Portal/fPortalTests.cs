using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Belmeza.Main.Portal;
using Belmeza.Utility;
using Belmeza.Utility.ControlLib;
using Xunit;

namespace Belmeza.Tests.Portal
{
    /// <summary>
    /// The start (issue 3): the portal window as Program.Main runs it, with its panels.
    /// </summary>
    [Collection("db")]
    public class fPortalTests
    {
        public fPortalTests(cDbFixture db) { }

        private static IEnumerable<Control> all(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));

        [Fact]
        public void the_portal_opens_with_logo_strip_icon_bar_program_strips_and_the_unlicensed_centre_tabs()
        {
            dw.startModule = dw.startModuleT.mainProduct;
            using (var portal = new fPortal())
            {
                dw.startForm = portal;
                portal.Show();
                Application.DoEvents();

                List<Control> controls = all(portal).ToList();
                cPanelLogo logo = controls.OfType<cPanelLogo>().Single();
                Assert.True(logo.Visible);
                Assert.Single(controls.OfType<cPanelRight>());
                Assert.NotEmpty(controls.OfType<cPanelProgram>());

                // the pages of the centre tabs: those no licence guards, none of the licensed ones
                cDwMultiTab main = controls.OfType<cDwMultiTab>().Single();
                var holders = (IEnumerable)typeof(cDwMultiTab).GetField("_holders", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
                string[] pages = holders.Cast<cDwMultiTab.cTabPageHolder>().Select(h => h.pageName).ToArray();
                Assert.Equal(new[] { "tb_panelUserInfo", "tb_panelMail", "tb_panelMailbox", "tb_panelCalendar", "tb_panelTasks", "tb_panelBelvaLiaNews", "tb_panelProgramStart" }, pages);
                portal.Close();
            }
        }
    }
}
