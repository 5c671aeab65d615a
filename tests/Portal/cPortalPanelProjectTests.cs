/*
 * Tests for the portal's project list panel and the personal contact data set. Each test writes
 * its own projects through cData. openPanel then stores the post-it kind in the
 * portal_customProjectQuery setting and puts a new cPortalProjectDs into fPortal's static
 * portalProjectDs field; only after that does it build and init the panel, because the panel reads
 * that shared data set. Private handlers of the panel and its cards run through call. Message
 * boxes and pickers are answered through cDwMsg.autoAnswer and a timer, so menu actions run
 * without a user.
 */
using System;
using System.Data;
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
            /// <summary>
            /// Ids of the inserted customer company and project.
            /// </summary>
            public int company, project;

            public cData()
            {
                company = cDbFixture.insert("INSERT INTO tAddrCompany (name, city, web) VALUES (?, ?, ?)", "Bau AG", "Bern", "www.bau.example");
                // A random code keeps this project apart from rows written by other tests.
                project = cDbFixture.insert("INSERT INTO tProject (code, name, custId, location, dtStart, dtEnd) VALUES (?, ?, ?, ?, ?, ?)",
                    "P" + Guid.NewGuid().ToString("N").Substring(0, 8), "Halle", company, "Basel", new DateTime(2026, 1, 1), new DateTime(2026, 2, 1));
                // Two tPortalProject rows are written for one project. This one carries the user
                // name and sequence 1 and lists the project on the user's portal. The next has a
                // NULL user name and is the shared entry, so the panel shows two cards for the
                // project.
                cDbFixture.insert("INSERT INTO tPortalProject (projectId, userName, sequence) VALUES (?, ?, 1)", project, dw.userName());
                cDbFixture.insert("INSERT INTO tPortalProject (projectId, userName) VALUES (?, NULL)", project);
            }
        }

        // the kinds of post-it (cPortalProjectDs.projectDisplayT, value 1 of setting portal_customProjectQuery)
        private const int none = 0, eventKind = 1, buildingByProject = 2, eventNoLogo = 3, buildingNoLogo = 4, buildingSelvelin = 5, custom = 6;

        /// <summary>The project list as fPortal makes it: the shared data set first, then the panel, then init.</summary>
        private static cPortalPanelProject openPanel(int kind)
        {
            // The kind is written before the data set and panel exist, since init builds its
            // post-its of that kind.
            dw.dwSetting[settingT.portal_customProjectQuery] = kind;
            Type dsType = typeof(fPortal).Assembly.GetType("Belmeza.Main.Portal.cPortalProjectDs");
            // cPortalProjectDs has a non-public constructor taking the database, so it is created
            // by reflection.
            object ds = Activator.CreateInstance(dsType, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { dw.whDb }, null);
            // Replaces the static data set that the panel reads. Each call starts from a fresh
            // one, so nothing read by an earlier test carries over.
            typeof(fPortal).GetField("portalProjectDs", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, ds);
            var panel = new cPortalPanelProject();
            panel.init();
            return panel;
        }

        /// <summary>
        /// Returns the cards for one project in display order; a project can appear twice, once
        /// shared and once as the user's own.
        /// </summary>
        private static postItProject[] postIts(Control panel, int projectId)
        {
            return panel.Controls.OfType<postItProject>().Where(p => p.projectId == projectId).ToArray();
        }

        /// <summary>
        /// Finds the first method with that name and argument count, public or not, on the type or
        /// its direct base, and invokes it. Overloads with the same count resolve to whichever one
        /// reflection lists first.
        /// </summary>
        private static object call(object target, string method, params object[] args) =>
            target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Concat(target.GetType().BaseType.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic))
                .First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target, args);

        /// <summary>
        /// Looks up a menu item by its Name; the cast throws if the entry is a separator or another
        /// item type.
        /// </summary>
        private static ToolStripMenuItem item(ToolStripItemCollection items, string name) => (ToolStripMenuItem)items[name];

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
                // buildingByProject (2) makes postItProjectBuilding cards.
                Assert.All(cards, c => Assert.IsType<postItProjectBuilding>(c));
                // shared first
                Assert.True(cards[0].projectRow.isCommon);
                Assert.False(cards[1].projectRow.isCommon);
                Assert.Equal("Halle", cards[0].projectRow.name);
                Assert.Equal("Bau AG", cards[0].projectRow.custName);
                Assert.Contains(d.project, panel.projectIds);
                // init selects nothing, which the panel reports as -1.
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

                // Setting the property both selects the project and raises ProjectSelected at
                // once, which is why args can be checked right after.
                panel.selectedProjectId = d.project;

                Assert.Equal(d.project, panel.selectedProjectId);
                Assert.NotNull(args);
                Assert.Equal(d.project, args.projectId);
                // The args report the shared entry, which is the first card for the project, and
                // only one of its two cards is marked selected.
                Assert.True(args.isCommon);
                Assert.Contains(d.project, args.displayedProjectIds);
                Assert.Single(postIts(panel, d.project), c => c.selected);
            }
        }

        [Fact]
        public void every_kind_builds_its_post_its_and_None_shows_none()
        {
            var d = new cData();

            // Every kind except None yields both cards, the shared one and the user's.
            foreach (int kind in new[] { eventKind, eventNoLogo, buildingSelvelin, custom })
            {
                using (var panel = openPanel(kind))
                    Assert.Equal(2, postIts(panel, d.project).Length);
            }
            // None builds no project post-its at all, not even for the shared entry.
            using (var panel = openPanel(none))
                Assert.Empty(panel.Controls.OfType<postItProject>());
        }

        [Fact]
        public void personal_contacts_are_read_with_their_company_and_contact_type()
        {
            var d = new cData();
            int person = cDbFixture.insert("INSERT INTO tAddrPerson (compId, name, firstName, phone) VALUES (?, ?, ?, ?)", d.company, "Meier", "Anna", "031 000 00 00");
            int type = cDbFixture.insert("INSERT INTO tAddrContactType (code, name, groupName) VALUES (?, ?, ?)", "BH", "Bauherr", "Kunde");
            // Links the person to the current user's portal under the contact type, whose group
            // name comes back as contactGroup.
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
            // The user kind reads its rows from tPortalUserContact and reports that table as its
            // source.
            Assert.Equal("tPortalUserContact", ds.sourceTableName);

            using (var card = new postItContactShort(row, true))
            {
                // A short card is 32 pixels high.
                Assert.Equal(32, card.Height);

                // the context menu gets the call entry of the contact after "Document", once per opening
                MethodInfo popup = typeof(postItContactShort).GetMethod("mcPostIt_Popup", BindingFlags.Instance | BindingFlags.NonPublic);
                popup.Invoke(card, new object[] { card, EventArgs.Empty });
                // The popup handler runs twice, and a single phone entry must still remain, so
                // opening the menu must not append the entry again each time.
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
                // int.MinValue is passed as the position argument; the project goes onto the
                // user's portal and is selected.
                panel.addProjectToPortal(project, int.MinValue);

                Assert.Equal(project, panel.selectedProjectId);
                Assert.False(Assert.Single(postIts(panel, project)).projectRow.isCommon);
                // Exactly one active row exists, so adding does not duplicate the entry; the count
                // is read back as a long.
                Assert.Equal(1L, dw.whDb.dLookupSQL("SELECT count(*) FROM tPortalProject WHERE active = 1 AND projectId = ?", cDbFixture.pars(project), 0));
            }
        }

        [Fact]
        public void resequence_moves_a_users_project_before_another()
        {
            var first = new cData();
            var second = new cData();
            // Moves the second project's own row to sequence 2, so it starts after the first and
            // the move has something to change.
            dw.whDb.execute("UPDATE tPortalProject SET sequence = 2 WHERE userName IS NOT NULL AND projectId = ?", cDbFixture.pars(second.project));

            using (var panel = openPanel(buildingByProject))
            {
                // resequence is private; here it moves second.project to position 1.
                typeof(cPortalPanelProject).GetMethod("resequence", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(panel, new object[] { second.project, 1 });

                // Only the user's own cards are compared, since shared cards are listed
                // separately.
                var own = panel.Controls.OfType<postItProject>().Where(p => !p.projectRow.isCommon).Select(p => p.projectId).ToList();
                Assert.True(own.IndexOf(second.project) < own.IndexOf(first.project));
            }
        }

        [Fact]
        public void the_layout_menu_switches_between_the_kinds_and_the_custom_queries_in_setting_65()
        {
            var d = new cData();
            // A custom query named after the project id, so its menu entry is unique to this test.
            int q = cDbFixture.insert("INSERT INTO tPortalPostItQuery (class, active, name, sequence, sqlSource) VALUES (0, 1, ?, 1, ?)",
                "Q" + d.project, "SELECT tProject.id AS projectId, tProject.code AS title FROM tProject");

            using (var panel = openPanel(buildingByProject))
            {
                ToolStripMenuItem layout = item(panel.ContextMenuStrip.Items, "mciLayout");
                // The layout submenu is filled when it opens, so the popup handler runs before its
                // items are read.
                call(panel, "mciLayout_Popup", layout, EventArgs.Empty);
                ToolStripMenuItem[] kinds = layout.DropDownItems.OfType<ToolStripMenuItem>().ToArray();
                // Exactly one entry is checked: the one for the kind currently set.
                Assert.Equal("Verkleinerte Darstellung", Assert.Single(kinds, k => k.Checked).Text);

                // Choosing the query's entry stores kind 6 (custom) as the setting's first value
                // and the query id as its second.
                call(panel, "mciLayout_Click", kinds.Single(k => k.Text == "Q" + d.project), EventArgs.Empty);
                // what the query admin reads to name the query's users
                Assert.Equal(custom, dw.whDb.dLookupSQL("SELECT vInt FROM tSettings WHERE userName = ? AND setting = 65", cDbFixture.pars(dw.userName()), -1));
                Assert.Equal(q.ToString(), dw.dwSetting.getValue2(settingT.portal_customProjectQuery));
                Assert.All(postIts(panel, d.project), c => Assert.IsType<postItProjectCustom>(c));

                // kinds[0] is the first entry, the event kind (1), whose cards are
                // postItProjectEvent.
                call(panel, "mciLayout_Click", kinds[0], EventArgs.Empty);
                Assert.All(postIts(panel, d.project), c => Assert.IsType<postItProjectEvent>(c));
                Assert.Equal(eventKind, dw.dwSetting.Int(settingT.portal_customProjectQuery));
            }
        }

        [Fact]
        public void show_puts_a_hidden_and_a_new_project_on_the_list_and_asks_when_many_are_visible()
        {
            var d = new cData();
            // Hides the user's row so that showing hidden projects has one to bring back.
            dw.whDb.execute("UPDATE tPortalProject SET active = 0 WHERE userName IS NOT NULL AND projectId = ?", cDbFixture.pars(d.project));
            int fresh = cDbFixture.insert("INSERT INTO tProject (code, name) VALUES (?, ?)", "N" + d.project, "Neu");
            int many = cDbFixture.insert("INSERT INTO tProject (code, name) VALUES ('M', 'Viele')");
            // generate_series writes twenty visible rows of one project for the user, enough for
            // the question about many visible projects to be asked.
            dw.whDb.execute("INSERT INTO tPortalProject (projectId, userName) SELECT ?, ? FROM generate_series(1, 20)", cDbFixture.pars(many, dw.userName()));
            try
            {
                using (var panel = openPanel(buildingByProject))
                {
                    // The first run is cancelled at the question, and the question's text is
                    // checked; later answers are OK.
                    cDwMsg.autoAnswer = DialogResult.Cancel;
                    call(panel, "mciShowHiddenProject_Click", panel, EventArgs.Empty);
                    Assert.Contains("Projekte eingeblendet", cDwMsg.messages.Last().text);
                    cDwMsg.autoAnswer = DialogResult.OK;

                    // in the picker both projects are chosen
                    var timer = new Timer { Interval = 200 };
                    timer.Tick += (s, e) =>
                    {
                        fSelectId f = Application.OpenForms.OfType<fSelectId>().FirstOrDefault();
                        if (f == null) return;
                        timer.Stop();
                        var grid = (cDwDataGrid)f.Controls["grdSelect"];
                        DataColumn id = ((System.Data.DataView)grid.DataSource).Table.Columns["id"];
                        // Both rows are marked in the grid, the hidden project and the new one,
                        // before OK is pressed.
                        grid.setCurrentRowById(d.project, id, true);
                        grid.setCurrentRowById(fresh, id, true);
                        call(f, "cmdOk_Click", f, EventArgs.Empty);
                    };
                    timer.Start();
                    call(panel, "mciShowHiddenProject_Click", panel, EventArgs.Empty);

                    // The hidden project is back beside its shared card, and the new one appears
                    // as the user's own card.
                    Assert.Equal(2, postIts(panel, d.project).Length);
                    Assert.False(Assert.Single(postIts(panel, fresh)).projectRow.isCommon);
                }
            }
            finally
            {
                // The twenty rows are removed even if an assertion throws, because other tests
                // count the user's visible rows.
                dw.whDb.execute("DELETE FROM tPortalProject WHERE projectId = ?", cDbFixture.pars(many));
            }
        }

        [Fact]
        public void add_hands_a_new_project_to_the_project_module()
        {
            int shown = 0;
            // The static delegates are swapped for the test and restored in finally.
            // ShowFWarehouse runs its callback at once, and ShowProject only records the id.
            var oldShow = cSwitchPanel.ShowFWarehouse;
            var oldProject = cSwitchPanel.ShowProject;
            cSwitchPanel.ShowFWarehouse = (ctrl, ot, after) => { after(); return null; };
            cSwitchPanel.ShowProject = (id, a, b) => shown = id;
            try
            {
                using (var panel = openPanel(buildingByProject))
                    call(panel, "mciAdd_Click", panel, EventArgs.Empty);
                // A new project is handed over with the id -1.
                Assert.Equal(-1, shown);
            }
            finally
            {
                cSwitchPanel.ShowFWarehouse = oldShow;
                cSwitchPanel.ShowProject = oldProject;
            }
        }

        [Fact]
        public void delete_all_hides_the_users_projects_and_removes_the_shown_ones_after_the_questions()
        {
            var d = new cData();
            int hidden = cDbFixture.insert("INSERT INTO tProject (code, name) VALUES ('H', 'Versteckt')");
            // A hidden (active = 0) row of the user, which must stay as it is.
            cDbFixture.insert("INSERT INTO tPortalProject (projectId, userName, active) VALUES (?, ?, 0)", hidden, dw.userName());

            using (var panel = openPanel(buildingByProject))
            {
                // Cleared so that Last() below is a message from this call.
                cDwMsg.messages.Clear();
                call(panel, "mciDeleteAll_Click", panel, EventArgs.Empty);

                // The last message names the current layout.
                Assert.Contains("'Verkleinerte Darstellung'", cDwMsg.messages.Last().text);
                // The user's visible row for the project is deleted, while the hidden project's
                // row stays in place, still inactive.
                Assert.Equal(0L, dw.whDb.dLookupSQL("SELECT count(*) FROM tPortalProject WHERE userName IS NOT NULL AND projectId = ?", cDbFixture.pars(d.project), -1));
                Assert.Equal(0, Convert.ToInt32(dw.whDb.dLookupSQL("SELECT active FROM tPortalProject WHERE projectId = ?", cDbFixture.pars(hidden), -1)));
                // the shared one stays
                Assert.True(Assert.Single(postIts(panel, d.project)).projectRow.isCommon);
            }
        }

        [Fact]
        public void the_list_menu_has_its_items_again_after_a_card_menu_was_opened()
        {
            var d = new cData();

            using (var panel = openPanel(buildingByProject))
            {
                postItProject card = postIts(panel, d.project)[0];
                // Opening a card's menu empties the list's own menu.
                call(card, "mcPostIt_Popup", card, EventArgs.Empty);
                Assert.Empty(panel.ContextMenuStrip.Items);

                // A right mouse-down on the list rebuilds its menu, which then holds seven items.
                call(panel, "cPortalPanelProject_MouseDown", panel, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
                Assert.Equal(7, panel.ContextMenuStrip.Items.Count);
            }
        }

        [Fact]
        public void publish_on_the_contact_panels_header_card_updates_the_list()
        {
            int project = cDbFixture.insert("INSERT INTO tProject (code, name) VALUES ('PB', 'Teilen')");
            cDbFixture.insert("INSERT INTO tPortalProject (projectId, userName) VALUES (?, ?)", project, dw.userName());
            // Grants right 5001 at level 2 to the user for this test; the grant is removed in
            // finally.
            dw.whDb.execute("INSERT INTO tUserRight (userName, rightId, rights) VALUES (?, 5001, 2)", cDbFixture.pars(dw.userName()));
            try
            {
                using (var list = openPanel(buildingByProject))
                using (var contacts = new cPortalPanelContact())
                {
                    // The contact panel follows the list's selection, so selecting the project
                    // shows it there as the header card.
                    list.ProjectSelected += contacts.ProjectSelected;
                    list.selectedProjectId = project;
                    postItProject header = contacts.Controls.OfType<postItProject>().Single();
                    call(header, "mcPostIt_Popup", header, EventArgs.Empty);
                    call(header, "mciPublish_Click", header, EventArgs.Empty);

                    // Publishing from the header card must update both panels: the list's card and
                    // the header both become shared.
                    Assert.True(Assert.Single(postIts(list, project)).projectRow.isCommon);
                    Assert.True(contacts.Controls.OfType<postItProject>().Single().projectRow.isCommon);
                }
            }
            finally
            {
                dw.whDb.execute("DELETE FROM tUserRight WHERE rightId = 5001");
            }
        }
    }
}
