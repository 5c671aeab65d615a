/*
 * Tests both parts of the news feature. First, cPortalPanelNews builds one card per unread tNews
 * row, and hiding a card records it as read in tNewsUser. Second, cBelvaLiaNews downloads a
 * gzip-compressed product-news config and packs the news number and a start count into setting
 * BelvaliaNews. cBelvaLiaNews.start then uses up one start per call, and cPanelBelvaLiaNews turns
 * the news off. The steps must run in this order: download, start, unload with "do not show
 * again", then start again returns null.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Belmeza.Main.Help;
using Belmeza.Main.Portal;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;
using Belmeza.Utility.ControlLib.MozBar;
using Xunit;

namespace Belmeza.Tests.Portal
{
    /// <summary>
    /// The news (issue 6, job 6): the news cards of the right panel and the product news downloaded
    /// from the address in setting newsConfigAddress (here a file on this machine).
    /// </summary>
    [Collection("db")]
    public class cBelvaLiaNewsTests
    {
        public cBelvaLiaNewsTests(cDbFixture db) { }

        [Fact]
        public void news_cards_are_marked_read_and_the_product_news_is_downloaded_shown_and_can_be_switched_off()
        {
            // news cards: one per unread news item, "hide" marks it read
            dw.whDb.execute("DELETE FROM tNewsUser");
            dw.whDb.execute("DELETE FROM tNews");
            // insert returns the new row's id, which is kept to pick this card out below.
            int first = cDbFixture.insert("INSERT INTO tNews (name, description, priority) VALUES ('Welcome', 'new portal', 1)");
            cDbFixture.insert("INSERT INTO tNews (name, description, priority) VALUES ('Maintenance', 'Friday', 0)");
            using (var news = new cPortalPanelNews { Width = 300 })
            {
                var item = new MozItem { Text = "News" };
                news.init(item);
                postItNews[] cards = news.Controls.OfType<postItNews>().ToArray();
                Assert.Equal(2, cards.Length);
                // The menu item's text gets the number of unread cards appended.
                Assert.Equal("News (2)", item.Text);
                postItNews welcome = cards.Single(c => c.newsRow.id == first);
                typeof(postItNews).GetMethod("mciHideNews_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(welcome, new object[] { null, EventArgs.Empty });
                // Hiding removes the card at once and writes status 1 for that news row, as the
                // next line checks.
                Assert.Single(news.Controls.OfType<postItNews>());
                Assert.Equal(1, Convert.ToInt32(dw.whDb.dLookupSQL("SELECT status FROM tNewsUser WHERE newsId = ?", cDbFixture.pars(first), 0)));
            }

            // the product news file: news_7, shown for 5 starts, with a button starting program 31
            string page = new Uri(Path.Combine(Path.GetTempPath(), "news7.html")).AbsoluteUri;
            // The config is a SchemaUpdateTutorials data set. Its Daten row names news_7, the
            // Links row gives the page address, and the two Attribute rows carry the start count 5
            // and the button text with program 31.
            var config = new SchemaUpdateTutorials();
            config.Tables["Daten"].Rows.Add(1, "news_7", "News 7");
            config.Tables["Links"].Rows.Add(1, 1, "page", page, null, null, "News");
            config.Tables["Attribute"].Rows.Add(1, "$DW.news.dc", null, null, null, null, null, 5);
            config.Tables["Attribute"].Rows.Add(1, "$DW.news.b", null, null, null, null, null, null, null, "btnManual;31");
            string file = Path.Combine(Path.GetTempPath(), "news-" + Guid.NewGuid().ToString("N") + ".config");
            // The set is written as XML through a GZipStream, the compressed form the loader reads
            // from newsConfigAddress.
            using (var gz = new GZipStream(File.Create(file), CompressionMode.Compress)) config.WriteXml(gz);
            // A file URI lets the loader read the config from this machine.
            dw.dwSetting[settingT.newsConfigAddress] = new Uri(file).AbsoluteUri;
            // Starting from 0 means the assertion below sees only what the download wrote.
            dw.dwSetting[settingT.BelvaliaNews] = 0;

            // the download thread's work, without its wait
            typeof(cBelvaLiaNews).GetField("WAIT_BEFORE_LOAD", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0d);
            // Passing true to Activator allows the non-public constructor.
            object loader = Activator.CreateInstance(typeof(cBelvaLiaNews), true);
            typeof(cBelvaLiaNews).GetMethod("startGetInfoThread", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loader, null);
            // The low 16 bits hold the news number and the bits above hold the starts left: 7 | (5
            // << 16) = 7 + 327680 = 327687. The page address is stored as the setting's second
            // value.
            Assert.Equal(7 | (5 << 16), dw.dwSetting.Int(settingT.BelvaliaNews));
            Assert.Equal(page, dw.dwSetting.getValue2(settingT.BelvaliaNews));
            typeof(cBelvaLiaNews).GetField("WAIT_BEFORE_LOAD", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 10d);

            // the next start shows it (4 more starts) ...
            Assert.Equal(page, cBelvaLiaNews.start(out bool hide));
            Assert.False(hide);
            Assert.Equal(7 | (4 << 16), dw.dwSetting.Int(settingT.BelvaliaNews));
            using (var panel = new cPanelBelvaLiaNews())
            {
                panel.loadNews(page);
                Assert.Equal(page, typeof(cPanelBelvaLiaNews).GetField("_primaryUri", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel));
                // ... "do not show again"
                ((CheckBox)typeof(cPanelBelvaLiaNews).GetField("chkDoNotShowAgain", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel)).Checked = true;
                // beforeUnload saves the check box, which switches the news off for later starts.
                panel.beforeUnload();
            }
            Assert.Null(cBelvaLiaNews.start(out hide));
            // The setting is put back to the value the portal tests set before opening fPortal.
            dw.dwSetting[settingT.BelvaliaNews] = 999999999;
        }
    }
}
