/*
 * Tests the program strips that cPanelProgram builds from tPortalProgram, one strip for
 * applications and one for templates. The helpers act as the user: click invokes the MozPane's
 * private itemClicked on the named item, pickNext answers the next id picker from an idle handler,
 * and waitFor polls for results from separate processes. An application click runs its path with
 * its command line. A template click copies the seed file into the target folder, and a wildcard
 * seed gives one strip item per matching file. The second test copies a shared row, one with no
 * userName, into the user's own rows through fProgramSetup.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Belmeza.Main.Portal;
using Belmeza.Utility;
using Belmeza.Utility.ControlLib;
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
            // The pane and its click method are private, so both are reached by reflection. First
            // fails if no item has that text.
            var moz = (MozPane)typeof(cPanelProgram).GetField("mozProgram", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(strip);
            MozItem item = moz.Items.Cast<MozItem>().First(i => i.Text == name);
            typeof(MozPane).GetMethod("itemClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(moz, new object[] { item, MouseButtons.Left });
        }

        /// <summary>Picks the row with that id in the next id picker that opens and confirms it, as the user does.</summary>
        internal static void pickNext(int id)
        {
            // The handler must be registered before the code that opens the picker runs, because
            // the picker is modal.
            EventHandler idle = null;
            idle = (s, e) =>
            {
                fSelectIdBase dlg = Application.OpenForms.OfType<fSelectIdBase>().FirstOrDefault();
                if (dlg == null) return;
                Application.Idle -= idle;
                ((cDwDataGrid)typeof(fSelectIdBase).GetField("grdSelect", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg)).setCurrentRowById(id, "id");
                ((Button)typeof(fSelectIdBase).GetField("cmdOk", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg)).PerformClick();
            };
            Application.Idle += idle;
        }

        internal static bool waitFor(Func<bool> done)
        {
            // Polls up to 100 times at 100 ms, so about ten seconds. The result is whatever the
            // last check of done gives, and it returns at once if done is already true.
            for (int i = 0; i < 100 && !done(); i++) Thread.Sleep(100);
            return done();
        }

        [Fact]
        public void strips_show_the_users_programs_and_a_click_starts_the_program_or_copies_the_template()
        {
            // A fresh GUID folder keeps seed and target files apart from earlier runs.
            string dir = Path.Combine(Path.GetTempPath(), "issue6-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "seeds"));
            File.WriteAllText(Path.Combine(dir, "seeds", "offer.txt"), "offer");
            File.WriteAllText(Path.Combine(dir, "seeds", "a.odt"), "a");
            File.WriteAllText(Path.Combine(dir, "seeds", "b.odt"), "b");
            string started = Path.Combine(dir, "started.txt");
            string user = dw.userName();
            dw.whDb.execute("DELETE FROM tPortalProgram WHERE userName = ?", cDbFixture.pars(user));
            cDbFixture.insert("INSERT INTO tPortalProgram (userName, name, programType, sequence, path, commandLine) VALUES (?, 'Touch', 0, 1, '/usr/bin/touch', ?)", user, started);
            cDbFixture.insert("INSERT INTO tPortalProgram (userName, name, programType, sequence, path, active) VALUES (?, 'Old', 0, 2, '/bin/true', 0)", user);
            // The pattern New_*.txt with the seed offer.txt gives New_offer.txt, as the check
            // below expects.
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
                // the strip's read-only set loads the active programs only
                var appsDs = (cPortalProgramDs)typeof(cPanelProgram).GetField("_portalProgramDs", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(apps);
                // Old has active 0, so the strip's data set leaves it out.
                Assert.Equal(new[] { "Touch" }, appsDs.tPortalProgram.Select(r => r.name).ToArray());

                click(apps, "Touch");
                Assert.True(waitFor(() => File.Exists(started)));

                click(templates, "Offer");
                Assert.Equal("offer", File.ReadAllText(Path.Combine(dir, "docs", "New_offer.txt")));
                click(templates, "Letter");
                // Both Letter items have the same text, so click takes the first of them; either
                // copy passes.
                Assert.True(File.Exists(Path.Combine(dir, "docs", "a.odt")) || File.Exists(Path.Combine(dir, "docs", "b.odt")));
            }
            Belmeza.Utility.Basics.cSwitchPanel.GetSelectedProjectId = null;
        }
    
        [Fact]
        public void a_users_template_setup_copies_a_standard_template_as_own_and_the_strip_follows()
        {
            string user = dw.userName(), standard = "Std " + Guid.NewGuid().ToString("N");
            // Only the user's template rows are deleted, and rows of other types stay.
            dw.whDb.execute("DELETE FROM tPortalProgram WHERE userName = ? AND programType = 1", cDbFixture.pars(user));
            // The new row has no userName, which makes it the standard template that the strip
            // lists alongside the user's own.
            int seed = cDbFixture.insert("INSERT INTO tPortalProgram (name, programType, sequence) VALUES (?, 1, 1)", standard);

            using (var templates = new cPanelProgram())
            {
                templates.init(cPortalProgramDs.programT.Template);
                var moz = (MozPane)typeof(cPanelProgram).GetField("mozProgram", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(templates);
                Assert.Contains(moz.Items.Cast<MozItem>(), i => i.Text == standard);

                // Einrichten > Vorlagen: the standard rows are not in the user's set; "Vorlage" copies one, renamed, OK
                EventHandler idle = null;
                idle = (s, e) =>
                {
                    fProgramSetup setup = Application.OpenForms.OfType<fProgramSetup>().FirstOrDefault();
                    if (setup == null) return;
                    Application.Idle -= idle;
                    var ds = (cPortalProgramDs)typeof(fProgramSetup).GetField("_portalProgramDs", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(setup);
                    // The setup's data set holds only rows with a userName, so the standard
                    // template is not in it.
                    Assert.DoesNotContain(ds.tPortalProgram, r => r.IsNull(ds.tPortalProgram.userNameColumn));
                    // The picker opens modally from the copy button, so its handler is registered
                    // before the click.
                    pickNext(seed);
                    ((Button)typeof(fProgramSetup).GetField("cmdCopyTemplate", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(setup)).PerformClick();
                    // Single holds because the copy is the only row in the user's set.
                    ds.tPortalProgram.Single().name = "Own copy";
                    ((Button)typeof(fTableEdit).GetField("cmdOk", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(setup)).PerformClick();
                };
                Application.Idle += idle;
                fProgramSetup.start(null, cPortalProgramDs.programT.Template, false, -1);

                // The standard row keeps its name and its null userName.
                Assert.Equal(standard, dw.whDb.dLookupSQL("SELECT name FROM tPortalProgram WHERE id = ? AND userName IS NULL", cDbFixture.pars(seed), null));
                Assert.Equal(1, Convert.ToInt32(dw.whDb.dLookupSQL("SELECT count(*) FROM tPortalProgram WHERE userName = ? AND name = 'Own copy' AND programType = 1", cDbFixture.pars(user), 0)));
                // After the copy, the strip lists only the user's copy and no longer shows the
                // standard row it showed before.
                Assert.Equal(new[] { "Own copy" }, moz.Items.Cast<MozItem>().Select(i => i.Text).ToArray());
            }
        }
    }
}
