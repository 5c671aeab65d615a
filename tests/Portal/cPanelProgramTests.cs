using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Belmeza.Main.Portal;
using Belmeza.Utility;
using Belmeza.Utility.ControlLib.MozBar;
using Xunit;

namespace Belmeza.Tests.Portal
{
    /// <summary>
    /// The program strips (issue 6, job 1): the user's applications and templates from tPortalProgram,
    /// a click starts the command line or creates the document from the template.
    /// </summary>
    [Collection("db")]
    public class cPanelProgramTests
    {
        public cPanelProgramTests(cDbFixture db) { }

        /// <summary>Clicks the strip's item of that name as the user does.</summary>
        internal static void click(cPanelProgram strip, string name)
        {
            var moz = (MozPane)typeof(cPanelProgram).GetField("mozProgram", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(strip);
            MozItem item = moz.Items.Cast<MozItem>().First(i => i.Text == name);
            typeof(MozPane).GetMethod("itemClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(moz, new object[] { item, MouseButtons.Left });
        }

        internal static bool waitFor(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++) Thread.Sleep(100);
            return done();
        }

        [Fact]
        public void strips_show_the_users_programs_and_a_click_starts_the_program_or_copies_the_template()
        {
            string dir = Path.Combine(Path.GetTempPath(), "issue6-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "seeds"));
            File.WriteAllText(Path.Combine(dir, "seeds", "offer.txt"), "offer");
            File.WriteAllText(Path.Combine(dir, "seeds", "a.odt"), "a");
            File.WriteAllText(Path.Combine(dir, "seeds", "b.odt"), "b");
            string started = Path.Combine(dir, "started.txt");
            string user = dw.userName();
            dw.whDb.execute("DELETE FROM tPortalProgram WHERE userName = ?", cDbFixture.pars(user));
            cDbFixture.insert("INSERT INTO tPortalProgram (userName, name, programType, sequence, path, commandLine) VALUES (?, 'Touch', 0, 1, '/usr/bin/touch', ?)", user, started);
            cDbFixture.insert("INSERT INTO tPortalProgram (userName, name, programType, sequence, seedFile, targetDir, filePattern) VALUES (?, 'Offer', 1, 1, ?, ?, 'New_*.txt')",
                user, Path.Combine(dir, "seeds", "offer.txt"), Path.Combine(dir, "docs"));
            cDbFixture.insert("INSERT INTO tPortalProgram (userName, name, programType, sequence, seedFile, targetDir) VALUES (?, 'Letter', 1, 2, ?, ?)",
                user, Path.Combine(dir, "seeds") + "\\*.odt", Path.Combine(dir, "docs"));
            // the wildcard is expanded in the folder before the last backslash
            Belmeza.Utility.Basics.cSwitchPanel.GetSelectedProjectId = () => -1;

            using (var apps = new cPanelProgram())
            using (var templates = new cPanelProgram())
            {
                apps.init(cPortalProgramDs.programT.Application);
                templates.init(cPortalProgramDs.programT.Template);
                var moz = (MozPane)typeof(cPanelProgram).GetField("mozProgram", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(templates);
                // the wildcard template is one item per matching file
                Assert.Equal(new[] { "Offer", "Letter", "Letter" }, moz.Items.Cast<MozItem>().Select(i => i.Text).ToArray());

                click(apps, "Touch");
                Assert.True(waitFor(() => File.Exists(started)));

                click(templates, "Offer");
                Assert.Equal("offer", File.ReadAllText(Path.Combine(dir, "docs", "New_offer.txt")));
                click(templates, "Letter");
                Assert.True(File.Exists(Path.Combine(dir, "docs", "a.odt")) || File.Exists(Path.Combine(dir, "docs", "b.odt")));
            }
            Belmeza.Utility.Basics.cSwitchPanel.GetSelectedProjectId = null;
        }
    }
}
