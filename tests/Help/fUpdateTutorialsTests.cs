using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Belmeza.Main;
using Belmeza.Main.Help;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Xunit;

namespace Belmeza.Tests.Help
{
    /// <summary>
    /// The tutorial update from the help menu (issue 8) against the replacement of the maker's
    /// service, serving two tutorials and a template from a temp folder: the import (with the document
    /// date of a step with several attributes), a second run that changes nothing, and a changed file
    /// that is fetched again.
    /// </summary>
    [Collection("db")]
    public class fUpdateTutorialsTests
    {
        #region Helpers

        private const string tutorials = "<SchemaUpdateTutorials>"
            + "<Daten><id>10</id><code>$DW.T.0001</code><name>Getting started</name><fullPath>Tutorials&#13;&#10;Basics</fullPath><Status_code>$DW.T01</Status_code><pmType_code>$DW.TUT</pmType_code></Daten>"
            + "<Daten><id>11</id><code>$DW.T.0002</code><name>Intro video</name><fullPath>Tutorials</fullPath><Status_code>$DW.T01</Status_code></Daten>"
            + "<Attribute><parentId>10</parentId><attrCode>$DW.DOCDAT</attrCode><categoryCode>$DW.DOC</categoryCode></Attribute>"
            + "<Attribute><parentId>10</parentId><attrCode>$DW.AUTHOR</attrCode><categoryCode>$DW.DOC</categoryCode><vString>Team</vString></Attribute>"
            + "<Links><parentId>10</parentId><name>Manual</name><urlExpanded>files/manual.pdf</urlExpanded><keywords>Tutorials</keywords></Links>"
            + "<Links><parentId>11</parentId><name>Video</name><urlExpanded>files/intro.mp4</urlExpanded><keywords>Tutorials</keywords></Links>"
            + "</SchemaUpdateTutorials>";
        private const string templates = "<SchemaUpdateTutorials>"
            + "<Daten><id>20</id><code>$DW.V.0001</code><name>Offer template</name><fullPath>Templates</fullPath><Status_code>$DW.T01</Status_code></Daten>"
            + "<Links><parentId>20</parentId><name>Offer</name><urlExpanded>files/offer.dotx</urlExpanded><keywords>Templates</keywords></Links>"
            + "</SchemaUpdateTutorials>";

        private static readonly FieldInfo openForm = typeof(fUpdateTutorials).GetField("_fUpdateTutorials", BindingFlags.NonPublic | BindingFlags.Static);

        /// <summary>Opens the dialog as the help menu does (on its own thread), clicks OK and waits until it closed.</summary>
        private static string update()
        {
            cDwMsg.messages.Clear();
            fUpdateTutorials.start(null);
            fUpdateTutorials fm = null;
            // Mono reports the handle before the form knows its thread; until then Invoke would run the click on this thread
            Assert.True(SpinWait.SpinUntil(() => (fm = (fUpdateTutorials)openForm.GetValue(null)) != null && fm.InvokeRequired, 30000));
            MethodInfo ok = typeof(fUpdateTutorials).GetMethod("cmdOk_Click", BindingFlags.NonPublic | BindingFlags.Instance);
            fm.Invoke(new Action(() => ok.Invoke(fm, new object[] { fm, EventArgs.Empty })));
            Assert.True(SpinWait.SpinUntil(() => openForm.GetValue(null) == null, 30000));
            return cDwMsg.messages.Last().text;
        }

        /// <summary>The rows the update writes, as text.</summary>
        private static string snapshot()
        {
            return string.Join("\n", new[] { "tPMFolder", "tPM", "tPMAttribute", "tDwLinkList", "tPortalProgram" }
                .Select(t => dw.whDb.dLookupSQL("string_agg(CAST(t AS varchar), ';' ORDER BY id)", t + " t", "1 = 1", "")));
        }

        #endregion Helpers

        public fUpdateTutorialsTests(cDbFixture db)
        {
            // the help menu sits in the main window, so the window system is up on this thread before the dialog's thread starts
            System.Windows.Forms.Application.DoEvents();
        }

        [Fact]
        public void imports_two_tutorials_and_a_template_then_fetches_only_what_changed()
        {
            // the service serves from the folder tests/App.config names, relative to the working folder
            string root = Path.Combine(Path.GetTempPath(), "belmeza-tutorials-" + Guid.NewGuid().ToString("N"));
            string server = Path.Combine(root, ConfigurationManager.AppSettings["dw.fairInfo"]);
            Directory.CreateDirectory(Path.Combine(server, "files"));
            File.WriteAllText(Path.Combine(server, "logon.txt"), "tester\tsecret\n");
            File.WriteAllText(Path.Combine(server, "TUTDEPLOY.xml"), tutorials);
            File.WriteAllText(Path.Combine(server, "SEEDDEPLOY.xml"), templates);
            foreach (string f in new[] { "manual.pdf", "intro.mp4", "offer.dotx" })
                File.WriteAllText(Path.Combine(server, "files", f), f + " 1");
            string workingFolder = Environment.CurrentDirectory;
            Environment.CurrentDirectory = root;
            dw.dwSetting.setValue1and2(settingT.tutorial_http_login, "tester", cDwCrypto.encryptString2("secret"));
            dw.dwSetting[settingT.tutorial_file_path] = Path.Combine(root, "tutorials");
            dw.dwSetting[settingT.seed_file_path] = Path.Combine(root, "templates");
            sIdOt shownPM = sIdOt.Empty;
            cSwitchPanel.ShowPM = (pmItem, detail) => shownPM = pmItem;
            try
            {
                string result = update();
                Assert.Contains("Tutorials\\Basics: Getting started", result);
                Assert.Contains("Tutorials: Intro video", result);
                Assert.Contains("Templates: Offer template", result);
                Assert.Equal(3, Convert.ToInt32(dw.whDb.dLookupSQL("COUNT(*)", "tPM", "code LIKE '$DW.%'", 0)));
                Assert.Equal("manual.pdf 1", File.ReadAllText(Path.Combine(root, "tutorials", "manual.pdf")));
                Assert.True(File.Exists(Path.Combine(root, "templates", "offer.dotx")));
                Assert.Equal(objectT.folderPM, shownPM.ot);
                Assert.Equal("Basics", dw.whDb.dLookup("name", "tPMFolder", "id", shownPM.id));
                // a step with several attributes gets its document date from the file time
                object docDate = dw.whDb.dLookupSQL("a.vDateTime", "tPMAttribute a JOIN tPMAttributeType t ON t.id = a.attrId", "t.code = '$DW.DOCDAT'", DBNull.Value);
                Assert.Equal(File.GetLastWriteTime(Path.Combine(server, "files", "manual.pdf")), (DateTime)docDate, TimeSpan.FromSeconds(1));

                string before = snapshot();
                Assert.Equal(rscMainMessages.fUpdateTutorials_start2, update());
                Assert.Equal(before, snapshot());

                File.WriteAllText(Path.Combine(server, "files", "manual.pdf"), "manual.pdf 2");
                result = update();
                Assert.Contains("Getting started", result);
                Assert.DoesNotContain("Intro video", result);
                Assert.Equal("manual.pdf 2", File.ReadAllText(Path.Combine(root, "tutorials", "manual.pdf")));
                Assert.Equal(3, Convert.ToInt32(dw.whDb.dLookupSQL("COUNT(*)", "tPM", "code LIKE '$DW.%'", 0)));
            }
            finally
            {
                cSwitchPanel.ShowPM = null;
                Environment.CurrentDirectory = workingFolder;
                Directory.Delete(root, true);
            }
        }
    }
}
