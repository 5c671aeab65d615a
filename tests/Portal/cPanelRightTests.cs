/*
 * Tests for the portal's right-hand bar and its news panel. The bar restores the page index held
 * in the portalPanelRight setting and stores a new index when an item is clicked. News cards built
 * before the form is shown are sized to their description, and the news context menu switches
 * between hidden and current news. On X11, the link button and priority light of each card are
 * stacked above its title band. The tests share the database fixture and the static dw settings,
 * so each one writes the setting it relies on before building a panel.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Belmeza.Main.Portal;
using Belmeza.Project.News;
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

        /// <summary>
        /// Reads a private field declared on cPanelRight itself, whatever the runtime type of the
        /// object passed.
        /// </summary>
        private static T field<T>(object o, string name) =>
            (T)typeof(cPanelRight).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        [Fact]
        public void the_page_chosen_on_the_bar_is_shown_again_on_the_next_start()
        {
            // Value 2 opens the bar on the personal contacts page, as the first assertion shows.
            dw.dwSetting[settingT.portalPanelRight] = 2;
            using (var form = new Form())
            {
                var right = new cPanelRight { Dock = DockStyle.Fill };
                form.Controls.Add(right);
                form.Show();
                // Here init runs after Show; the second news test covers init before Show.
                right.init();
                Assert.True(right._panelPersonalContact.Visible);

                // the user clicks News
                var moz = field<MozPane>(right, "mozProgram");
                // itemClicked is private on MozPane, so the click is raised through reflection
                // with the news item and the left button, as a real click would.
                typeof(MozPane).GetMethod("itemClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(moz, new object[] { field<MozItem>(right, "_itemNews"), MouseButtons.Left });
                Assert.True(field<cDwPanel>(right, "_panelNews").Visible);
                Assert.False(right._panelPersonalContact.Visible);
                // Clicking News stores 3 in portalPanelRight, the value the second start reads
                // back.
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
                // On the next start the personal contacts panel is never created, so its field
                // stays null rather than holding a hidden panel.
                Assert.Null(right._panelPersonalContact);
            }
        }

        /// <summary>Two news items for everyone; returns the id of the second.</summary>
        private static int addNews()
        {
            // Both news tables are emptied so the card counts below see only the two items
            // inserted here.
            dw.whDb.execute("DELETE FROM tNewsUser");
            dw.whDb.execute("DELETE FROM tNews");
            cDbFixture.insert("INSERT INTO tNews (name, description, priority) VALUES ('Welcome', 'new portal', 1)");
            // Returns the id of the 'Maintenance' item, which the menu test marks as read.
            return cDbFixture.insert("INSERT INTO tNews (name, description, priority) VALUES ('Maintenance', 'Friday', 0)");
        }

        [Fact]
        public void news_cards_built_while_the_portal_is_hidden_show_their_descriptions()
        {
            addNews();
            // Opens the bar on the news page directly, so its cards are built inside init.
            dw.dwSetting[settingT.portalPanelRight] = 3;
            using (var form = new Form())
            {
                var right = new cPanelRight { Dock = DockStyle.Fill };
                form.Controls.Add(right);
                right.init(); // as fPortal's constructor, before the window is shown
                form.Show();
                postItNews[] cards = field<cDwPanel>(right, "_panelNews").Controls.OfType<postItNews>().ToArray();
                Assert.Equal(2, cards.Length);
                foreach (postItNews card in cards)
                    Assert.Equal(((Label)typeof(postItNews).GetField("txtDescription", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(card)).Bottom, card.Height);
            }
        }

        [Fact]
        public void the_news_menu_shows_the_hidden_news_again_and_then_the_current_ones()
        {
            // Marking the second item read leaves one current card; the two menu clicks then show
            // both cards and return to one.
            new cNewsDisplayDs(dw.whDb).setNewsStatus(addNews(), cNewsDs.newsStatusT.read);
            using (var news = new cPortalPanelNews())
            {
                // A bare MozItem is enough for init here; this panel is not placed on a form.
                news.init(new MozItem());
                Assert.Single(news.Controls.OfType<postItNews>());
                news.ContextMenuStrip.Items["mciShowHiddenNews"].PerformClick();
                Assert.Equal(2, news.Controls.OfType<postItNews>().Count());
                news.ContextMenuStrip.Items["mciShowNews"].PerformClick();
                Assert.Single(news.Controls.OfType<postItNews>());
            }
        }

        /// <summary>
        /// Xlib call that returns a window's root and parent, and an array of its child windows
        /// with their count.
        /// </summary>
        [DllImport("libX11")]
        private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);

        [Fact]
        public void news_cards_built_in_the_shown_panel_show_their_link_button_and_priority_light_above_the_title_band()
        {
            addNews();
            using (var form = new Form())
            {
                var news = new cPortalPanelNews { Dock = DockStyle.Fill };
                form.Controls.Add(news);
                form.Show();
                news.init(new MozItem());
                Application.DoEvents();
                // The X display connection is read from a private static field of the WinForms X11
                // driver, so this test only runs where that driver is loaded.
                var display = (IntPtr)typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11")
                    .GetField("DisplayHandle", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                foreach (postItNews card in news.Controls.OfType<postItNews>())
                {
                    // each child's window lies in a frame window; the screen stacks the frames from the bottom
                    XQueryTree(display, card.Handle, out _, out _, out IntPtr list, out int count);
                    var frames = new IntPtr[count];
                    Marshal.Copy(list, frames, 0, count);
                    Func<string, int> level = name =>
                    {
                        // Each control sits in its own frame window, which is a child of the card.
                        // The frame's index is the control's stacking level, or -1 if it is not in
                        // the list.
                        XQueryTree(display, card.Controls[name].Handle, out _, out IntPtr frame, out _, out _);
                        return Array.IndexOf(frames, frame);
                    };
                    int band = level("panel1");
                    // band >= 0 proves the lookup worked, so the two comparisons below are not
                    // made against -1.
                    Assert.True(band >= 0);
                    Assert.True(level("cmdShowLink") > band);
                    Assert.True(level("picPriority") > band);
                }
            }
        }
    }
}
