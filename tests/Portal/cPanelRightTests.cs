using System;
using System.Reflection;
using System.Windows.Forms;
using Belmeza.Main.Portal;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;
using Belmeza.Utility.ControlLib.MozBar;
using Xunit;

namespace Belmeza.Tests.Portal
{
    /// <summary>
    /// The right-hand icon bar (issue 6, job 4): the page chosen is kept and shown on the next start.
    /// </summary>
    [Collection("db")]
    public class cPanelRightTests
    {
        public cPanelRightTests(cDbFixture db) { }

        private static T field<T>(object o, string name) =>
            (T)typeof(cPanelRight).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        [Fact]
        public void the_page_chosen_on_the_bar_is_shown_again_on_the_next_start()
        {
            dw.dwSetting[settingT.portalPanelRight] = 2;
            using (var form = new Form())
            {
                var right = new cPanelRight { Dock = DockStyle.Fill };
                form.Controls.Add(right);
                form.Show();
                right.init();
                Assert.True(right._panelPersonalContact.Visible);

                // the user clicks News
                var moz = field<MozPane>(right, "mozProgram");
                typeof(MozPane).GetMethod("itemClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(moz, new object[] { field<MozItem>(right, "_itemNews"), MouseButtons.Left });
                Assert.True(field<cDwPanel>(right, "_panelNews").Visible);
                Assert.False(right._panelPersonalContact.Visible);
                Assert.Equal(3, dw.dwSetting.Int(settingT.portalPanelRight));
            }
            // next start
            using (var form = new Form())
            {
                var right = new cPanelRight { Dock = DockStyle.Fill };
                form.Controls.Add(right);
                form.Show();
                right.init();
                Assert.True(field<cDwPanel>(right, "_panelNews").Visible);
                Assert.Null(right._panelPersonalContact);
            }
        }
    }
}
