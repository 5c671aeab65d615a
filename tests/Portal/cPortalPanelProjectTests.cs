using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Belmeza.Main.Portal;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;
using Xunit;

namespace Belmeza.Tests.Portal
{
    /// <summary>
    /// The portal's project list and contact cards as the portal window builds them when it opens
    /// (issue 3): the post-its of the chosen kind for the user's and the shared projects, the
    /// selection, and the user's personal contacts.
    /// </summary>
    [Collection("db")]
    public class cPortalPanelProjectTests
    {
        #region Test data

        /// <summary>A project of a customer, on the user's portal and shared.</summary>
        private class cData
        {
            public int company, project;

            public cData()
            {
                company = cDbFixture.insert("INSERT INTO tAddrCompany (name, city, web) VALUES (?, ?, ?)", "Bau AG", "Bern", "www.bau.example");
                project = cDbFixture.insert("INSERT INTO tProject (code, name, custId, location, dtStart, dtEnd) VALUES (?, ?, ?, ?, ?, ?)",
                    "P" + Guid.NewGuid().ToString("N").Substring(0, 8), "Halle", company, "Basel", new DateTime(2026, 1, 1), new DateTime(2026, 2, 1));
                cDbFixture.insert("INSERT INTO tPortalProject (projectId, userName, sequence) VALUES (?, ?, 1)", project, dw.userName());
                cDbFixture.insert("INSERT INTO tPortalProject (projectId, userName) VALUES (?, NULL)", project);
            }
        }

        // the kinds of post-it (cPortalProjectDs.projectDisplayT, value 1 of setting portal_customProjectQuery)
        private const int none = 0, eventKind = 1, buildingByProject = 2, eventNoLogo = 3, buildingNoLogo = 4, buildingSelvelin = 5, custom = 6;

        /// <summary>The project list as fPortal makes it: the shared data set first, then the panel, then init.</summary>
        private static cPortalPanelProject openPanel(int kind)
        {
            dw.dwSetting[settingT.portal_customProjectQuery] = kind;
            Type dsType = typeof(fPortal).Assembly.GetType("Belmeza.Main.Portal.cPortalProjectDs");
            object ds = Activator.CreateInstance(dsType, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { dw.whDb }, null);
            typeof(fPortal).GetField("portalProjectDs", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, ds);
            var panel = new cPortalPanelProject();
            panel.init();
            return panel;
        }

        private static postItProject[] postIts(cPortalPanelProject panel, int projectId)
        {
            return panel.Controls.OfType<postItProject>().Where(p => p.projectId == projectId).ToArray();
        }

        #endregion Test data

        public cPortalPanelProjectTests(cDbFixture db) { }

        [Fact]
        public void init_shows_the_users_and_the_shared_project_as_post_its_of_the_chosen_kind()
        {
            var d = new cData();

            using (var panel = openPanel(buildingByProject))
            {
                postItProject[] cards = postIts(panel, d.project);
                Assert.Equal(2, cards.Length);
                Assert.All(cards, c => Assert.IsType<postItProjectBuilding>(c));
                // shared first
                Assert.True(cards[0].projectRow.isCommon);
                Assert.False(cards[1].projectRow.isCommon);
                Assert.Equal("Halle", cards[0].projectRow.name);
                Assert.Equal("Bau AG", cards[0].projectRow.custName);
                Assert.Contains(d.project, panel.projectIds);
                Assert.Equal(-1, panel.selectedProjectId);
            }
        }

        [Fact]
        public void selecting_a_project_raises_ProjectSelected_with_the_listed_projects()
        {
            var d = new cData();

            using (var panel = openPanel(buildingNoLogo))
            {
                cPanelCenterBase.ProjectSelectedArgs args = null;
                panel.ProjectSelected += (s, e) => args = e;

                panel.selectedProjectId = d.project;

                Assert.Equal(d.project, panel.selectedProjectId);
                Assert.NotNull(args);
                Assert.Equal(d.project, args.projectId);
                Assert.True(args.isCommon);
                Assert.Contains(d.project, args.displayedProjectIds);
                Assert.Single(postIts(panel, d.project), c => c.selected);
            }
        }

        [Fact]
        public void every_kind_builds_its_post_its_and_None_shows_none()
        {
            var d = new cData();

            foreach (int kind in new[] { eventKind, eventNoLogo, buildingSelvelin, custom })
            {
                using (var panel = openPanel(kind))
                    Assert.Equal(2, postIts(panel, d.project).Length);
            }
            using (var panel = openPanel(none))
                Assert.Empty(panel.Controls.OfType<postItProject>());
        }

        [Fact]
        public void personal_contacts_are_read_with_their_company_and_contact_type()
        {
            var d = new cData();
            int person = cDbFixture.insert("INSERT INTO tAddrPerson (compId, name, firstName, phone) VALUES (?, ?, ?, ?)", d.company, "Meier", "Anna", "031 000 00 00");
            int type = cDbFixture.insert("INSERT INTO tAddrContactType (code, name, groupName) VALUES (?, ?, ?)", "BH", "Bauherr", "Kunde");
            int contact = cDbFixture.insert("INSERT INTO tPortalUserContact (parentId, personId, contactTypeId) VALUES (?, ?, ?)", dw.userId(), person, type);

            var ds = new cPortalContactDs(cPortalContactDs.portalContactT.User);
            ds.tContact.Clear(); // as the panel refreshes: fillContact adds to the rows held
            ds.fillContact(-1, false);

            SchemaPortalContact.tContactRow row = ds.tContact.Single(r => r.id == contact);
            Assert.Equal(person, row.personId);
            Assert.Equal(d.company, row.companyId);
            Assert.Equal("Bau AG", row.compName);
            Assert.Equal("Meier", row.name);
            Assert.Equal("Kunde", row.contactGroup);
            Assert.Equal("tPortalUserContact", ds.sourceTableName);

            using (var card = new postItContactShort(row, true))
            {
                Assert.Equal(32, card.Height);

                // the context menu gets the call entry of the contact after "Document", once per opening
                MethodInfo popup = typeof(postItContactShort).GetMethod("mcPostIt_Popup", BindingFlags.Instance | BindingFlags.NonPublic);
                popup.Invoke(card, new object[] { card, EventArgs.Empty });
                popup.Invoke(card, new object[] { card, EventArgs.Empty });
                ToolStripItem[] items = card.ContextMenuStrip.Items.Cast<ToolStripItem>().ToArray();
                Assert.Single(items, i => i.Text == "Tel. 031 000 00 00");
                // show contact, maps, document, then the call entry
                Assert.Equal(3, Array.FindIndex(items, i => i.Text == "Tel. 031 000 00 00"));
            }
        }

        [Fact]
        public void addProjectToPortal_puts_the_project_on_the_users_portal_and_selects_it()
        {
            int project = cDbFixture.insert("INSERT INTO tProject (code, name) VALUES (?, ?)", "PA", "Neubau");

            using (var panel = openPanel(buildingByProject))
            {
                panel.addProjectToPortal(project, int.MinValue);

                Assert.Equal(project, panel.selectedProjectId);
                Assert.False(Assert.Single(postIts(panel, project)).projectRow.isCommon);
                Assert.Equal(1L, dw.whDb.dLookupSQL("SELECT count(*) FROM tPortalProject WHERE active = 1 AND projectId = ?", cDbFixture.pars(project), 0));
            }
        }

        [Fact]
        public void resequence_moves_a_users_project_before_another()
        {
            var first = new cData();
            var second = new cData();
            dw.whDb.execute("UPDATE tPortalProject SET sequence = 2 WHERE userName IS NOT NULL AND projectId = ?", cDbFixture.pars(second.project));

            using (var panel = openPanel(buildingByProject))
            {
                typeof(cPortalPanelProject).GetMethod("resequence", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(panel, new object[] { second.project, 1 });

                var own = panel.Controls.OfType<postItProject>().Where(p => !p.projectRow.isCommon).Select(p => p.projectId).ToList();
                Assert.True(own.IndexOf(second.project) < own.IndexOf(first.project));
            }
        }
    }
}
