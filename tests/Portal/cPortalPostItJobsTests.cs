/*
 * Tests of the actions on project post-its and contact cards, and of the portal data sets behind
 * them. cData writes a customer project on the user's portal with two project contacts of one
 * person, only the first of them linked to the portal entry. openPanel stores the kind and query
 * id in the portal_customProjectQuery setting, replaces fPortal's static portalProjectDs and inits
 * the list. Private handlers run through call, and nested cards are found through all and card.
 * Static hooks on cSwitchPanel are replaced and restored in finally, so navigation is only
 * recorded; dialogs are answered by timers, and db reads single values straight from the tables.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Belmeza.Address;
using Belmeza.Main.Portal;
using Belmeza.StandIn;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;
using Belmeza.Utility.ControlLib.SQLEdit;
using Xunit;

namespace Belmeza.Tests.Portal
{
    /// <summary>
    /// The jobs of the project post-its and the contact cards as the portal joins them: the card's
    /// own actions, custom queries, the project's contacts, personal contacts and the data sets.
    /// </summary>
    [Collection("db")]
    public class cPortalPostItJobsTests
    {
        #region Test data

        /// <summary>A project of a customer on the user's portal, with two contacts, one chosen for the portal.</summary>
        private class cData
        {
            /// <summary>
            /// portalProject is the tPortalProject row id; contact1 and contact2 are
            /// tProjectContact ids for the same person.
            /// </summary>
            public int company, project, portalProject, person, contact1, contact2;

            public cData()
            {
                company = cDbFixture.insert("INSERT INTO tAddrCompany (name, city) VALUES (?, ?)", "Bau AG", "Bern");
                project = cDbFixture.insert("INSERT INTO tProject (code, name, custId) VALUES (?, ?, ?)", "J" + Guid.NewGuid().ToString("N").Substring(0, 8), "Halle", company);
                portalProject = cDbFixture.insert("INSERT INTO tPortalProject (projectId, userName, sequence) VALUES (?, ?, 1)", project, dw.userName());
                person = cDbFixture.insert("INSERT INTO tAddrPerson (compId, name, firstName, phone) VALUES (?, ?, ?, ?)", company, "Meier", "Anna", "031 000");
                int type = cDbFixture.insert("INSERT INTO tAddrContactType (code, name, groupName) VALUES (?, ?, ?)", "BH", "Bauherr", "Kunde");
                contact1 = cDbFixture.insert("INSERT INTO tProjectContact (parentId, personId, contactTypeId) VALUES (?, ?, ?)", project, person, type);
                contact2 = cDbFixture.insert("INSERT INTO tProjectContact (parentId, personId, contactTypeId) VALUES (?, ?, ?)", project, person, type);
                // Only contact1 is linked to the portal entry; contact2 is left for the add step.
                cDbFixture.insert("INSERT INTO tPortalProjectContact (portalProjectId, sequence, contactId) VALUES (?, 0, ?)", portalProject, contact1);
            }
        }

        /// <summary>The project list as fPortal fills it (kind: value 1 of setting portal_customProjectQuery).</summary>
        private static cPortalPanelProject openPanel(int kind, int queryId = -1)
        {
            // Both values of the setting are written, the kind first and the query id second; the
            // default -1 is stored when no query is given.
            dw.dwSetting.setValue1and2(settingT.portal_customProjectQuery, kind.ToString(), queryId.ToString());
            Type dsType = typeof(fPortal).Assembly.GetType("Belmeza.Main.Portal.cPortalProjectDs");
            object ds = Activator.CreateInstance(dsType, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { dw.whDb }, null);
            typeof(fPortal).GetField("portalProjectDs", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, ds);
            var panel = new cPortalPanelProject();
            panel.init();
            return panel;
        }

        /// <summary>
        /// Runs a method by name and argument count, public or private, from the type or its direct
        /// base.
        /// </summary>
        private static object call(object target, string method, params object[] args) =>
            target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Concat(target.GetType().BaseType.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic))
                .First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target, args);

        /// <summary>
        /// Returns the first control of type T anywhere below panel that matches; it throws if none
        /// does.
        /// </summary>
        private static T card<T>(Control panel, Func<T, bool> match) where T : Control =>
            all<T>(panel).First(match);

        /// <summary>
        /// Depth-first walk over all descendants, each parent before its children, yielding those
        /// of type T.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<T> all<T>(Control c) where T : Control =>
            c.Controls.Cast<Control>().SelectMany(x => (x is T t ? new[] { t } : new T[0]).Concat(all<T>(x)));

        /// <summary>
        /// Builds SELECT column FROM table WHERE where, with ? placeholders bound to values, and
        /// returns DBNull.Value when no row matches.
        /// </summary>
        private static object db(string column, string table, string where, params object[] values) => dw.whDb.dLookupSQL("SELECT " + column + " FROM " + table + " WHERE " + where, cDbFixture.pars(values), DBNull.Value);

        #endregion Test data

        public cPortalPostItJobsTests(cDbFixture db) { }

        [Fact]
        public void a_cards_actions_hide_publish_remove_and_open_the_project()
        {
            var d = new cData();
            int shown = -1;
            var oldShow = cSwitchPanel.ShowFWarehouse;
            var oldProject = cSwitchPanel.ShowProject;
            // ShowFWarehouse runs its callback at once, and ShowProject records the id it is
            // given.
            cSwitchPanel.ShowFWarehouse = (ctrl, ot, after) => { after(); return null; };
            cSwitchPanel.ShowProject = (id, a, b) => shown = id;
            try
            {
                using (var panel = openPanel(2))
                {
                    postItProject c = card<postItProject>(panel, p => p.projectId == d.project);
                    call(c, "mciShowProject_Click", c, EventArgs.Empty);
                    Assert.Equal(d.project, shown);

                    // minimised (as the contact panel's header), a card shows only its title
                    c.minimized = true;
                    // Minimised, the card's height stops at the bottom edge of txtTitle.
                    Assert.Equal(c.Controls["txtTitle"].Bottom, c.Height);
                    c.minimized = false;
                    Assert.True(c.Height > c.Controls["txtTitle"].Bottom);

                    // dragged onto the card before it, the card takes its place
                    var other = new cData();
                    // A second project is added to the portal; its card is then dropped on the
                    // first project's card.
                    panel.addProjectToPortal(other.project, int.MinValue);
                    postItProject target = card<postItProject>(panel, p => p.projectId == d.project);
                    postItProject dragged = card<postItProject>(panel, p => p.projectId == other.project);
                    var data = new DataObject();
                    // The drag data holds the dragged card, stored under its type.
                    data.SetData(typeof(postItProject), dragged);
                    // dragDropAnyControl is the private drop handler. The card is looked up again
                    // afterwards, as the list may have built new cards.
                    call(target, "dragDropAnyControl", target, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
                    var own = panel.Controls.OfType<postItProject>().Where(p => !p.projectRow.isCommon).Select(p => p.projectId).ToList();
                    Assert.True(own.IndexOf(other.project) < own.IndexOf(d.project));
                    c = card<postItProject>(panel, p => p.projectId == d.project);

                    // make common: the user's row becomes the shared one
                    dw.whDb.execute("INSERT INTO tUserRight (userName, rightId, rights) VALUES (?, 5001, 2)", cDbFixture.pars(dw.userName()));
                    call(c, "mcPostIt_Popup", c, EventArgs.Empty);
                    call(c, "mciPublish_Click", c, EventArgs.Empty);
                    // Publishing clears the user name on the user's own row, so that row becomes
                    // the shared one rather than a new row being added.
                    Assert.Equal(DBNull.Value, db("userName", "tPortalProject", "id = ?", d.portalProject));
                    c = card<postItProject>(panel, p => p.projectId == d.project);
                    Assert.True(c.projectRow.isCommon);

                    // hide through sp_portalProjectActivate: the card goes
                    call(c, "mciHideProject_Click", c, EventArgs.Empty);
                    // The row stays, with active set to 0.
                    Assert.Equal(0, Convert.ToInt32(db("active", "tPortalProject", "id = ?", d.portalProject)));
                    Assert.DoesNotContain(panel.Controls.OfType<postItProject>(), p => p.projectId == d.project);

                    // shown again and removed from the portal
                    panel.addProjectToPortal(d.project, int.MinValue);
                    c = card<postItProject>(panel, p => p.projectId == d.project && !p.projectRow.isCommon);
                    call(c, "mciDelete_Click", c, EventArgs.Empty);
                    Assert.Equal(0L, Convert.ToInt64(db("count(*)", "tPortalProject", "userName IS NOT NULL AND projectId = ?", d.project)));

                    // No card remains, because the only row left, the shared one, was hidden
                    // before.
                    Assert.DoesNotContain(panel.Controls.OfType<postItProject>(), p => p.projectId == d.project);
                }
            }
            finally
            {
                dw.whDb.execute("DELETE FROM tUserRight WHERE rightId = 5001");
                cSwitchPanel.ShowFWarehouse = oldShow;
                cSwitchPanel.ShowProject = oldProject;
            }
        }

        [Fact]
        public void a_custom_query_is_edited_in_the_admin_form_and_its_result_shown_on_the_custom_card()
        {
            var d = new cData();
            // The query returns projectId, title and line2, so the custom card shows 'alt' in
            // txt2.
            int q = cDbFixture.insert("INSERT INTO tPortalPostItQuery (class, active, name, sequence, sqlSource) VALUES (0, 1, ?, 1, ?)", "Q" + d.project,
                "SELECT tProject.id AS projectId, tProject.name AS title, 'alt' AS line2 FROM tProject");
            // Another user's setting 65 row, holding kind 6 and this query id, so the admin form
            // finds a user of the query.
            cDbFixture.insert("INSERT INTO tSettings (userName, setting, vInt, vString2) VALUES (?, 65, 6, ?)", "kollege", q.ToString());
            // Not disposed until the using block at the end, where the same panel reads the edited
            // query.
            cPortalPanelProject panel = openPanel(6, q);
            Assert.Equal("alt", card<postItProjectCustom>(panel, p => p.projectId == d.project).Controls["txt2"].Text);

            object[] tried = null;
            using (var f = new fPostItQueryAdmin())
            {
                call(f, "init", 0);
                f.Show();
                // _viewList is fTableEdit's private view of the list; the query's row is picked
                // from it by id.
                DataRow row = ((DataView)typeof(fTableEdit).GetField("_viewList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f))
                    .Cast<DataRowView>().Select(v => v.Row).Single(r => (int)r["id"] == q);

                // the users of a query are named before it is deleted
                cDwMsg.messages.Clear();
                // postItQueryUsed returns false for a query that another user has chosen, and its
                // message names that user.
                Assert.False((bool)call(f, "postItQueryUsed", new object[] { new[] { row } }));
                Assert.Contains("kollege", cDwMsg.messages.Last().text);

                // the SQL text is edited in its own dialog, tried (formatted lines: # stands for a text, braces are text) and confirmed with OK
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    Form edit = Application.OpenForms.OfType<fPostItSqlCommandEdit>().FirstOrDefault();
                    if (edit == null) return;
                    timer.Stop();
                    TextBox sql = all<TextBox>(edit).First(t => t.Name == "txtSql");
                    // The tried results land in text_line1 and text_line2; they are checked after
                    // the form closes as 'Tel: 031 000' and '{42}'.
                    sql.Text = "SELECT 1 AS projectId, '031 000' AS line1, 'Tel: #' AS format1, 42 AS line2, '{0}' AS format2";
                    typeof(fSqlCommandEdit).GetMethod("cmdTest_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(edit, new object[] { edit, EventArgs.Empty });
                    DataRow result = ((DataSet)typeof(fSqlCommandEdit).GetField("_testDs", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(edit)).Tables[0].Rows[0];
                    tried = new[] { result["text_line1"], result["text_line2"] };
                    // The SQL kept with OK takes the title from the code and one line from the
                    // name with 'Bau: #', and has no line2 column.
                    sql.Text = "SELECT tProject.id AS projectId, tProject.code AS title, 1 AS lineCount, tProject.name AS line1, 'Bau: #' AS format1 FROM tProject";
                    edit.DialogResult = DialogResult.OK;
                };
                // Makes the query the current grid row, so the default action edits this query.
                all<cDwDataGrid>(f).First().setCurrentRowById(q, "id");
                timer.Start();
                call(f, "runDefaultAction");
                // Saving writes the new sqlSource and sets changedBy to the current user.
                call(f, "saveTableChanges");
                f.Close();
            }
            Assert.Equal(new object[] { "Tel: 031 000", "{42}" }, tried);
            Assert.StartsWith("SELECT tProject.id AS projectId, tProject.code", (string)db("sqlSource", "tPortalPostItQuery", "id = ?", q));
            Assert.Equal(dw.userName(), db("changedBy", "tPortalPostItQuery", "id = ?", q));

            // the portal reads the edited query again (as after "edit query"): the card shows its result only
            using (panel)
            {
                object ds = typeof(fPortal).GetField("portalProjectDs", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                // forceReloadQueries runs before the update so that the list reads the query text
                // again.
                call(ds, "forceReloadQueries");
                call(panel, "mciUpdate_Click", panel, EventArgs.Empty);
                var c = card<postItProjectCustom>(panel, p => p.projectId == d.project);
                Assert.Equal((string)db("code", "tProject", "id = ?", d.project), c.Controls["txtTitle"].Text);
                Assert.Equal("Bau: Halle", c.Controls["txt1"].Text);
                // The new result has no line2 column, so the old 'alt' value cannot remain on the
                // card.
                Assert.False(c.projectRow.GettProjectCustomDetailRows()[0].Table.Columns.Contains("line2"));
            }
        }

        [Fact]
        public void the_selected_projects_contacts_are_added_shown_in_each_layout_and_deleted()
        {
            var d = new cData();
            int company = -1, person = -1;
            var oldShow = cSwitchPanel.ShowFWarehouse;
            var oldAddress = cSwitchPanel.ShowAddress;
            cSwitchPanel.ShowFWarehouse = (ctrl, ot, after) => { after(); return null; };
            cSwitchPanel.ShowAddress = (c, p, detail) => { company = c; person = p; };
            // Starts in the long layout; finally sets it back after the test switches to the
            // grouped layout.
            dw.dwSetting[settingT.portalContactDisplay] = (int)cPortalContactDs.contactDisplayT.Long;
            try
            {
                using (var list = openPanel(2))
                using (var contacts = new cPortalPanelContact())
                {
                    // a project not on the portal turns the menu off, layout included; the portal's project turns layout on again
                    var layout = (ToolStripItem)typeof(cPortalPanelContact).GetField("mciLayout", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(contacts);
                    int elsewhere = cDbFixture.insert("INSERT INTO tProject (code, name) VALUES (?, 'Lager')", "E" + Guid.NewGuid().ToString("N").Substring(0, 8));
                    // A project that is not on the portal.
                    contacts.ProjectSelected(list, new cPanelCenterBase.ProjectSelectedArgs(elsewhere, null, false));
                    // prepareContextMenu sets which menu items are enabled; it is run directly
                    // here.
                    call(contacts, "prepareContextMenu", null, contacts);
                    Assert.False(layout.Enabled);
                    list.ProjectSelected += contacts.ProjectSelected;
                    list.selectedProjectId = d.project;
                    call(contacts, "prepareContextMenu", null, contacts);
                    Assert.True(layout.Enabled);
                    Assert.IsType<postItProjectBuilding>(card<postItProject>(contacts, p => true));
                    postItContactLong c = Assert.Single(all<postItContactLong>(contacts));
                    Assert.Equal(d.person, c.personId);

                    // new: the copy dialog reports the contact it made; add: the picked contact is not added twice
                    var made = new DataTable();
                    made.Columns.Add("id", typeof(int));
                    // The copy dialog's event carries rows holding the new contact's id. contact2
                    // is then picked as well, and it still appears only once.
                    call(contacts, "copyContact_ContactAdded", contacts, new contactAddedEventArgs(new[] { made.Rows.Add(d.contact2) }));
                    call(contacts, "selectContact_ItemSelected", contacts, new selectionEventArgs(d.contact2));
                    Assert.Equal(2, all<postItContact>(contacts).Count());
                    // Two links in tPortalProjectContact: contact1 from cData, and contact2 once.
                    Assert.Equal(2L, Convert.ToInt64(db("count(*)", "tPortalProjectContact", "portalProjectId = ?", d.portalProject)));

                    // a card's own actions: jump to the address, call
                    c = all<postItContactLong>(contacts).First();
                    call(c, "mciShowPerson_Click", c, EventArgs.Empty);
                    Assert.Equal(d.company, company);
                    Assert.Equal(d.person, person);
                    call(c, "cmdPhone_Click", c, EventArgs.Empty);
                    // The last entry of cStandIn.shownTools holds the phone number that was
                    // called.
                    Assert.Contains("031 000", cStandIn.shownTools.Last());
                    call(c, "mciDocument_Click", c, EventArgs.Empty);
                    // The document entry names template 2017 with the company, person and project
                    // ids.
                    Assert.Contains($"template 2017 (company {d.company}, person {d.person}, project {d.project})", cStandIn.shownTools.Last());

                    // layout short and grouped: the group header, then the short cards
                    call(contacts, "mciLayout_Click", new cDwToolStripMenuItem { Tag = cPortalContactDs.contactDisplayT.ShortAndGrouped }, EventArgs.Empty);
                    Assert.Equal(2, all<postItContactShort>(contacts).Count());
                    Assert.Single(all<postItContactGroup>(contacts));

                    // a card's delete, then update shows what the database holds
                    var shortCard = all<postItContactShort>(contacts).First();
                    call(shortCard, "mciDelete_Click", shortCard, EventArgs.Empty);
                    Assert.Single(all<postItContactShort>(contacts));
                    // The deleted link is written back directly, so the update can only show two
                    // cards by reading the database again.
                    cDbFixture.insert("INSERT INTO tPortalProjectContact (portalProjectId, sequence, contactId) VALUES (?, 0, ?)", d.portalProject, d.contact1);
                    call(contacts, "mciUpdate_Click", contacts, EventArgs.Empty);
                    Assert.Equal(2, all<postItContactShort>(contacts).Count());

                    // delete all, after the question
                    cDwMsg.messages.Clear();
                    call(contacts, "mciDeleteAll_Click", contacts, EventArgs.Empty);
                    // Exactly one question is asked before everything is deleted.
                    Assert.Single(cDwMsg.messages);
                    Assert.Empty(all<postItContact>(contacts));
                    Assert.Equal(0L, Convert.ToInt64(db("count(*)", "tPortalProjectContact", "portalProjectId = ?", d.portalProject)));
                }
            }
            finally
            {
                dw.dwSetting[settingT.portalContactDisplay] = (int)cPortalContactDs.contactDisplayT.Long;
                cSwitchPanel.ShowFWarehouse = oldShow;
                cSwitchPanel.ShowAddress = oldAddress;
            }
        }

        [Fact]
        public void personal_contacts_are_shown_new_ones_selected_and_all_deleted()
        {
            var d = new cData();
            // Clears every personal contact, so the single-card check sees only the row inserted
            // below.
            dw.whDb.execute("DELETE FROM tPortalUserContact");
            int own = cDbFixture.insert("INSERT INTO tPortalUserContact (parentId, personId) VALUES (?, ?)", dw.userId(), d.person);

            using (var panel = new cPortalPanelPersonalContact())
            {
                panel.init();
                // portalContactId is the tPortalUserContact id.
                Assert.Equal(own, Assert.Single(all<postItContact>(panel)).portalContactId);

                // the copy dialog stored a new contact under the user: it is shown selected
                int made = cDbFixture.insert("INSERT INTO tPortalUserContact (parentId, personId) VALUES (?, ?)", dw.userId(), d.person);
                var rows = new DataTable();
                rows.Columns.Add("id", typeof(int));
                call(panel, "copyContact_ContactAdded", panel, new contactAddedEventArgs(new[] { rows.Rows.Add(made) }));
                Assert.Equal(2, all<postItContact>(panel).Count());
                Assert.True(all<postItContact>(panel).Single(c => c.portalContactId == made).selected);

                call(panel, "mciDeleteAll_Click", panel, EventArgs.Empty);
                Assert.Empty(all<postItContact>(panel));
                Assert.Equal(0L, Convert.ToInt64(db("count(*)", "tPortalUserContact", "parentId = ?", dw.userId())));
            }
        }

        [Fact]
        public void a_short_card_of_a_person_with_a_blank_name_and_no_company_has_an_empty_title()
        {
            dw.whDb.execute("DELETE FROM tPortalUserContact");
            // A person whose name is a single space and who has no company.
            int person = cDbFixture.insert("INSERT INTO tAddrPerson (name) VALUES (' ')");
            cDbFixture.insert("INSERT INTO tPortalUserContact (parentId, personId) VALUES (?, ?)", dw.userId(), person);
            dw.dwSetting[settingT.portalContactDisplay] = (int)cPortalContactDs.contactDisplayT.Short;
            try
            {
                using (var panel = new cPortalPanelPersonalContact())
                {
                    panel.init();
                    // The blank name yields an empty title, "" rather than " ".
                    Assert.Equal("", Assert.Single(all<postItContactShort>(panel)).Controls["txtTitle"].Text);
                }
            }
            finally
            {
                dw.dwSetting[settingT.portalContactDisplay] = (int)cPortalContactDs.contactDisplayT.Long;
            }
        }

        [Fact]
        public void add_puts_a_picked_address_person_once_on_the_personal_contacts()
        {
            var d = new cData();
            int other = cDbFixture.insert("INSERT INTO tAddrPerson (compId, name) VALUES (?, ?)", d.company, "Zeller");
            dw.whDb.execute("DELETE FROM tPortalUserContact");
            cDbFixture.insert("INSERT INTO tPortalUserContact (parentId, personId) VALUES (?, ?)", dw.userId(), d.person);

            using (var panel = new cPortalPanelPersonalContact())
            {
                panel.init();
                for (int i = 0; i < 2; i++)
                {
                    // pickNext sets the person the next picker returns; picking the same person
                    // twice still leaves a single card for that person.
                    cPanelProgramTests.pickNext(other);
                    call(panel, "mciAdd_Click", panel, EventArgs.Empty);
                }
                Assert.Equal(2, all<postItContact>(panel).Count());
                // The picked person's card is the one selected.
                Assert.True(all<postItContact>(panel).Single(c => c.personId == other).selected);
            }
        }

        [Fact]
        public void a_contacts_type_suffix_is_named_from_its_list()
        {
            var d = new cData();
            // Reuses an existing LBVE contact type or inserts one: with a null default, dLookupSQL
            // gives null when no row exists, and ?? then inserts.
            object lbve = dw.whDb.dLookupSQL("id", "tAddrContactType", "code = 'LBVE'", null) ?? cDbFixture.insert("INSERT INTO tAddrContactType (code, name) VALUES ('LBVE', 'Leistung')");
            // A tLbVe row with LB 12 and VE 3, which the contact's suffix '12/3' refers to.
            cDbFixture.insert("INSERT INTO tLbVe (LB, VE, name) VALUES (?, ?, ?)", "12", "3", "Stahlbau");
            int contact = cDbFixture.insert("INSERT INTO tProjectContact (parentId, personId, contactTypeId, contactTypeSuffix) VALUES (?, ?, ?, '12/3')", d.project, d.person, lbve);
            int link = cDbFixture.insert("INSERT INTO tPortalProjectContact (portalProjectId, sequence, contactId) VALUES (?, 0, ?)", d.portalProject, contact);
            // With option 1 the contact type ends in '!Stahlbau', the tLbVe name for 12/3; the
            // option is reset to 0 in finally.
            dw.dwSetting[settingT.ContactTypeSuffixOption] = 1;
            try
            {
                var ds = new cPortalContactDs(cPortalContactDs.portalContactT.Project);
                ds.fillContact(d.project, false);
                Assert.EndsWith("!Stahlbau", ds.tContact.Single(r => r.id == link).contactType);
            }
            finally
            {
                dw.dwSetting[settingT.ContactTypeSuffixOption] = 0;
            }
        }

        [Fact]
        public void the_portal_data_sets_read_what_their_callers_need()
        {
            var d = new cData();
            // A second cData project, which then gets a hidden user row as well.
            int hidden = new cData().project;
            cDbFixture.insert("INSERT INTO tPortalProject (projectId, userName, active) VALUES (?, ?, 0)", hidden, dw.userName());
            // A project that ends today and is on no portal.
            int fresh = cDbFixture.insert("INSERT INTO tProject (code, name, dtEnd) VALUES ('N', 'Neu', ?)", DateTime.Today);

            // all projects (also hidden ones and those on no portal), or the active ones of the last 120 days
            var info = new cPortalProjectInfoDs();
            // UseDefault reads every project, including hidden ones and those on no portal.
            info.fill(Tristate.UseDefault);
            Assert.Contains(info.tProjectInfo, r => r.id == d.project && !r.isCommon);
            Assert.Contains(info.tProjectInfo, r => r.id == hidden);
            // Cleared because fill adds to the rows already held.
            info.tProjectInfo.Clear();
            // The fresh project is included; the portal project, which has no end date, is not.
            info.fill(Tristate.True);
            Assert.Equal("Neu", info.tProjectInfo.Single(r => r.id == fresh)["name"]);
            Assert.DoesNotContain(info.tProjectInfo, r => r.id == d.project);

            var visible = new cPortalProjectVisibleDs();
            // fill returns the number of the user's active rows, which must equal the count read
            // from the table.
            Assert.Equal(Convert.ToInt32(db("count(*)", "tPortalProject", "userName = ? AND active = 1", dw.userName())), visible.fill(new[] { d.project }));
            // Only the row for d.project is loaded, and it is cData's portal row.
            Assert.Equal(d.portalProject, (int)((DataRow)Assert.Single(visible.tPortalProject.Rows))[visible.tPortalProject.idColumn]);
        }
    }
}
