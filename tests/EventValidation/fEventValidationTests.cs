/*
 * Tests that drive the event validation dialog, its panel and the embeddable panel through the
 * same entry points a host uses, reaching private controls and handlers by reflection. Every test
 * builds its own rows through cData, so ids never clash with other tests in the shared "db"
 * collection. A dialog opened with open stays non-modal, and the test asserts right after.
 * showEventByCompany blocks in the modal dialog's message loop, so those tests do their asserting
 * inside a WinForms Timer tick. The tick finds the open form, stops the timer, asserts, and closes
 * the dialog; any exception is stored and rethrown once the blocking call has returned.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Belmeza.Activity.Event;
using Belmeza.Event.Validation;
using Belmeza.Event.Validation.Controls;
using Belmeza.Event.Validation.Database;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;
using Xunit;
using rsc = Belmeza.Event.Validation.Ressources.rscEventValidationMessages;

namespace Belmeza.Tests.EventValidation
{
    /// <summary>
    /// The jobs of the event validation as a host calls them (issue 4): the dialog of
    /// IEventValidation.showEventByCompany, its panel, the summary, the context menu, the supplier
    /// valuation and the embeddable panel.
    /// </summary>
    [Collection("db")]
    public class fEventValidationTests
    {
        #region Test data

        /// <summary>
        /// Company A with events under a project (appointment, reminder), a contract (mail call) and a
        /// service (group mail notation), rated on QUALn (weight 2); company B with one project event.
        /// </summary>
        private class cData
        {
            /// <summary>
            /// Ids returned by the inserts, except masterA and the company B master, which are
            /// computed and then used as the activities' masterId and the events' parentId.
            /// </summary>
            public int companyA, companyB, project, contract, service, masterA, group, projectEvent, reminderEvent, contractEvent, groupEvent, eventB;

            public cData()
            {
                // A fresh code per instance, "QUAL" plus eight hex digits, so the attribute types
                // built by one cData never share a code with those of an earlier run.
                string code = "QUAL" + Guid.NewGuid().ToString("N").Substring(0, 8);
                companyA = cDbFixture.insert("INSERT INTO tAddrCompany (name) VALUES (?)", "Alpha");
                companyB = cDbFixture.insert("INSERT INTO tAddrCompany (name) VALUES (?)", "Beta");
                project = cDbFixture.insert("INSERT INTO tProject (code, name) VALUES (?, ?)", "P1", "Bau");
                contract = cDbFixture.insert("INSERT INTO tContract (code, name) VALUES (?, ?)", "V1", "Wartung");
                service = cDbFixture.insert("INSERT INTO tService (code, name) VALUES (?, ?)", "S1", "Reinigung");
                // The masters are derived from the company ids: company 7 gives master 7000 for
                // its project activity and 7001 for its contract activity, and company B uses its
                // own id times 1000.
                masterA = companyA * 1000;
                activity(masterA, companyA, objectT.project, project);
                activity(masterA + 1, companyA, objectT.contract, contract);
                activity(companyB * 1000, companyB, objectT.project, project);
                // The group hangs under the service and belongs to company A, so its events appear
                // as level 2 rows in company A's grid.
                group = cDbFixture.insert("INSERT INTO tActivityGroup (name, companyId, parentObjectType, parentObjectId) VALUES (?, ?, ?, ?)",
                    "Fenster", companyA, (int)objectT.service, service);
                // The event attribute type and the weight type share the same code, which ties the
                // weight of 2 to this quality attribute. The valuation test below relies on that
                // weight.
                int attr = cDbFixture.insert("INSERT INTO tActivityEventAttributeType (code, name, dataType) VALUES (?, ?, 2)", code, "Qualität");
                int dwType = cDbFixture.insert("INSERT INTO tDwAttributeType (code, name, dataType) VALUES (?, ?, 2)", code, "Gewicht");
                cDbFixture.insert("INSERT INTO tDwAttribute (attrId, vReal) VALUES (?, 2)", dwType);
                // Values 4 and 2 sit on the project activity and 5 on the contract activity, so
                // company A's activity events average (4 + 2 + 5) / 3 ≈ 3.667. The group event's 3
                // is the other value the summary shows.
                projectEvent = activityEvent(masterA, eventT.appointment, new DateTime(2026, 1, 10), "Abnahme", attr, 4);
                reminderEvent = activityEvent(masterA, eventT.reminder, new DateTime(2026, 3, 1), "Kontrolle", attr, 2);
                contractEvent = activityEvent(masterA + 1, eventT.mailCall, new DateTime(2026, 4, 1), "Wartung April", attr, 5);
                eventB = activityEvent(companyB * 1000, eventT.appointment, new DateTime(2026, 2, 15), "Beta Termin", attr, 1);
                // Group events live in their own tables, with their attribute in
                // tActivityGroupEventAttribute, and appear in the grid with eventLevel 2.
                groupEvent = cDbFixture.insert("INSERT INTO tActivityGroupEvent (parentId, eventType, eventDate, name) VALUES (?, ?, ?, ?)",
                    group, (int)eventT.mailNotation, new DateTime(2026, 2, 1), "Fensterputz");
                cDbFixture.insert("INSERT INTO tActivityGroupEventAttribute (attrId, parentId, vReal) VALUES (?, ?, 3)", attr, groupEvent);
            }

            /// <summary>
            /// Inserts one activity row whose masterId the events reference; the name is derived
            /// from the master id.
            /// </summary>
            private static void activity(int masterId, int companyId, objectT parentType, int parentId)
            {
                cDbFixture.insert("INSERT INTO tActivity (masterId, name, companyId, parentObjectType, parentObjectId) VALUES (?, ?, ?, ?, ?)",
                    masterId, "Leistung " + masterId, companyId, (int)parentType, parentId);
            }

            /// <summary>
            /// Inserts an activity event together with its single attribute value and returns the
            /// event's id.
            /// </summary>
            private static int activityEvent(int masterId, eventT type, DateTime date, string name, int attr, double value)
            {
                int id = cDbFixture.insert("INSERT INTO tActivityEvent (parentId, eventType, eventDate, name) VALUES (?, ?, ?, ?)", masterId, (int)type, date, name);
                cDbFixture.insert("INSERT INTO tActivityEventAttribute (attrId, parentId, vReal) VALUES (?, ?, ?)", attr, id, value);
                return id;
            }
        }

        #endregion Test data

        #region Helpers

        /// <summary>
        /// NonPublic is included so the tests reach private fields and handlers of the forms and
        /// controls.
        /// </summary>
        private const BindingFlags members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Walks from the runtime type up through the base types, because GetField on a derived
        /// type does not return private fields declared in a base class. The first match is cast to
        /// T; if no type declares the name, it throws MissingFieldException naming the runtime
        /// type.
        /// </summary>
        private static T field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, members);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>
        /// At each level only methods declared by that exact type are considered, matched by name
        /// and argument count alone. The first such method found is invoked with args. A null
        /// argument works because the parameter types are never compared.
        /// </summary>
        private static object call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(members).FirstOrDefault(x => x.DeclaringType == t && x.Name == name && x.GetParameters().Length == args.Length);
                if (m != null) return m.Invoke(o, args);
            }
            throw new MissingMethodException(o.GetType().Name, name);
        }

        /// <summary>The dialog as fEventValidation.start makes it (construct, init), shown without blocking.</summary>
        private static fEventValidation open(int companyId)
        {
            // Same steps as fEventValidation.start, but with Show rather than a modal call, so the
            // test keeps control.
            var f = new fEventValidation();
            call(f, "init", null, companyId);
            f.Show();
            // Lets the load and handle-creation messages run, so the panel and grid are filled
            // before the caller asserts.
            Application.DoEvents();
            return f;
        }

        private static cPanelEventValidation panel(Form f) => field<cPanelEventValidation>(f, "panelEventValidation");

        private static cDwDataGrid grid(Control p) => field<cDwDataGrid>(p, "grdEvent");

        /// <summary>
        /// Sorted so that comparisons ignore the grid's row order; each id must be an int in the
        /// row.
        /// </summary>
        private static int[] ids(cDwDataGrid g) => g.dataView.Cast<DataRowView>().Select(r => (int)r["id"]).OrderBy(i => i).ToArray();

        /// <summary>The grid's row index of the event; level 1: activity event, 2: group event.</summary>
        private static int index(cDwDataGrid g, int id, int level = 1) =>
            g.dataView.Cast<DataRowView>().ToList().FindIndex(r => (int)r["id"] == id && (int)r["eventLevel"] == level);

        /// <summary>Makes the event the current row as a click on it does.</summary>
        private static void moveTo(cDwDataGrid g, int id, int level = 1)
        {
            // Column 1 is an arbitrary visible cell; the row index comes from index, which matches
            // both id and eventLevel.
            g.CurrentCell = new DataGridCell(index(g, id, level), 1);
            // Pumps messages so the grid's current-row handlers run, for example the one that
            // switches the shown event panel.
            Application.DoEvents();
        }

        /// <summary>A right click on the event's row, as before the context menu opens.</summary>
        private static void rightClick(cDwDataGrid g, int id, int level = 1)
        {
            // The mouse point is placed 2 pixels inside the row's cell, so code reading the click
            // position finds that row.
            System.Drawing.Rectangle cell = g.GetCellBounds(index(g, id, level), 1);
            // OnMouseDown is protected, so it is invoked through call rather than raised by real
            // input.
            call(g, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, cell.X + 2, cell.Y + 2, 0));
        }

        /// <summary>
        /// Returns null when no event panel on tbEvent is visible; SingleOrDefault throws if more
        /// than one is.
        /// </summary>
        private static cPanelActivityEventBase shownEventPanel(Control p) =>
            field<cDwTabPage>(p, "tbEvent").Controls.OfType<cPanelActivityEventBase>().SingleOrDefault(c => c.Visible);

        /// <summary>Sends a key to the control as the message loop does.</summary>
        private static void key(Control c, Keys k)
        {
            // 0x100 is the Windows WM_KEYDOWN message. PreProcessMessage runs the key through the
            // command and dialog key chain, as the message loop does, so Escape reaches the form's
            // cancel handling; reading Handle creates the window if needed.
            Message m = Message.Create(c.Handle, 0x100, (IntPtr)k, IntPtr.Zero);
            c.PreProcessMessage(ref m);
        }

        private static object companyValue(int companyId, string code, string column)
        {
            // Returns DBNull.Value when the company has no attribute of that code, which lets a
            // test assert that a company was not rated.
            return dw.whDb.dLookupSQL(column, "tAddrAttribute INNER JOIN tAddrAttributeType ON tAddrAttribute.attrId = tAddrAttributeType.id",
                string.Format("tAddrAttribute.companyId = {0} AND tAddrAttributeType.code = '{1}'", companyId, code), DBNull.Value);
        }

        #endregion Helpers

        /// <summary>
        /// Taking the fixture makes xUnit set up the database before the tests; the tests
        /// themselves use the static cDbFixture and dw.whDb.
        /// </summary>
        public fEventValidationTests(cDbFixture db) { }

        [Fact]
        public void the_host_call_lists_the_companys_events_in_its_columns_and_keeps_the_column_layout()
        {
            var d = new cData();
            Exception failure = null;
            int shown = 0;
            // A WinForms Timer ticks on the UI thread, so it still fires while the modal dialog
            // runs its own message loop.
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.OfType<fEventValidation>().FirstOrDefault();
                if (f == null) return;
                // Stopped first so a later tick cannot run while this one is still asserting or
                // closing the dialog.
                timer.Stop();
                try
                {
                    cDwDataGrid g = grid(panel(f));
                    // Counts the openings: the first checks contents and layout and changes a
                    // width, the second checks that the change was kept.
                    shown++;
                    if (shown == 1)
                    {
                        Assert.Equal(new[] { d.projectEvent, d.reminderEvent, d.contractEvent, d.groupEvent }.OrderBy(i => i), ids(g));
                        Assert.True(g.ReadOnly);
                        GridColumnStylesCollection cols = g.TableStyles[0].GridColumnStyles;
                        Assert.Equal(new[] { "parentObjectTypeName", "eventDate", "eventTypeName", "name", "parentName", "activityType", "lapsed", "userRole", "agentName" },
                            cols.Cast<DataGridColumnStyle>().Select(c => c.MappingName));
                        Assert.Equal(new[] { rsc.activityParentObjectTypeColumn, rsc.eventDateColumn, rsc.eventTypeNameColumn, rsc.nameColumn, rsc.activityParentNameColumn,
                                             rsc.activityTypeNameColumn, rsc.lapsedColumn, rsc.userRoleColumn, rsc.agentNameColumn },
                            cols.Cast<DataGridColumnStyle>().Select(c => c.HeaderText));
                        // The parent column joins the project's code and name, "P1" and "Bau".
                        Assert.Equal("P1 Bau", g.dataView.Cast<DataRowView>().Single(r => (int)r["id"] == d.projectEvent)["parentObjectTypeName"]);
                        // the auto-resized name column keeps a usable width
                        Assert.True(cols["name"].Width >= 100);
                        // 123 is an arbitrary width that the second opening must find again.
                        cols["agentName"].Width = 123;
                        // Escape with the focus in the read-only grid closes the dialog
                        g.Focus();
                        key(g, Keys.Escape);
                    }
                    else
                    {
                        Assert.Equal(123, g.TableStyles[0].GridColumnStyles["agentName"].Width);
                        Assert.True(g.TableStyles[0].GridColumnStyles["name"].Width >= 100);
                        field<cDwButton>(f, "cmdCancel").PerformClick();
                    }
                }
                catch (Exception ex)
                {
                    failure = ex;
                    // Closing the form ends the modal loop so showEventByCompany returns and the
                    // stored failure can be rethrown.
                    f.Close();
                }
            };
            IEventValidation host = cEventValidation.createIEventValidation();
            // The timer is restarted before each blocking call because every tick stops it once it
            // finds the form.
            timer.Start();
            host.showEventByCompany(null, d.companyA);
            timer.Start();
            host.showEventByCompany(null, d.companyA);
            timer.Dispose();
            if (failure != null) throw failure;
            // Proves both ticks ran; without it a dialog that never opened would pass silently.
            Assert.Equal(2, shown);
        }

        [Fact]
        public void a_date_range_with_both_dates_or_none_reloads_the_grid_and_keeps_the_selected_event()
        {
            var d = new cData();
            using (fEventValidation f = open(d.companyA))
            {
                cPanelEventValidation p = panel(f);
                cDwDataGrid g = grid(p);
                var range = field<cDwSelectDateRange>(p, "selDatRng");
                var start = field<DateTimePicker>(range, "dtpStart");
                var end = field<DateTimePicker>(range, "dtpEnd");
                // The reminder is selected first to check that reloading the grid keeps it
                // current.
                moveTo(g, d.reminderEvent);

                // The range 15 January to 15 March keeps the reminder (1 March) and the group
                // event (1 February), and drops the appointment of 10 January and the mail call of
                // 1 April.
                start.Value = new DateTime(2026, 1, 15);
                end.Value = new DateTime(2026, 3, 15);
                start.Checked = true;
                // The handler is called directly, as the picker's ValueChanged event would call
                // it.
                call(range, "dtp_ValueChanged", start, EventArgs.Empty);
                // only one date: the grid stays as it is
                Assert.Equal(4, g.dataView.Count);
                end.Checked = true;
                call(range, "dtp_ValueChanged", end, EventArgs.Empty);
                Assert.Equal(new[] { d.reminderEvent, d.groupEvent }.OrderBy(i => i), ids(g));
                Assert.Equal(d.reminderEvent, (int)g.currentRow["id"]);

                // With both dates unchecked the range is removed, and all four rows return.
                start.Checked = false;
                end.Checked = false;
                call(range, "dtp_ValueChanged", end, EventArgs.Empty);
                Assert.Equal(4, g.dataView.Count);
                Assert.Equal(d.reminderEvent, (int)g.currentRow["id"]);
                Assert.Equal(d.reminderEvent, shownEventPanel(p).eventId);
            }
        }

        [Fact]
        public void a_row_shows_its_event_in_the_activity_modules_panel_and_an_unknown_type_says_which()
        {
            var d = new cData();
            // Type 9 is inserted only when the lookup falls back to its default of -1, so repeated
            // runs do not insert it twice.
            if (dw.whDb.dLookupSQL("id", "tActivityEventType", "id = 9", -1).Equals(-1))
                dw.whDb.execute("INSERT INTO tActivityEventType (id, name) VALUES (9, 'Fax')");
            // An event of type 9, which the validation panel has no event panel for.
            int unknown = cDbFixture.insert("INSERT INTO tActivityEvent (parentId, eventType, eventDate, name) VALUES (?, 9, ?, ?)", d.masterA, new DateTime(2026, 5, 1), "Fax");
            using (fEventValidation f = open(d.companyA))
            {
                cPanelEventValidation p = panel(f);
                cDwDataGrid g = grid(p);

                moveTo(g, d.groupEvent, 2);
                cPanelActivityEventBase shown = shownEventPanel(p);
                Assert.IsType<cPanelActivityEventMail>(shown);
                // Packed into object arrays so a single assertion compares id, type, level and the
                // validation flag.
                Assert.Equal(new object[] { d.groupEvent, eventT.mailNotation, eventLevelT.ActivityGroup, true }, new object[] { shown.eventId, shown.eventType, shown.eventLevel, shown.eventValidation });

                moveTo(g, d.reminderEvent);
                Assert.IsType<cPanelActivityEventReminder>(shownEventPanel(p));
                moveTo(g, d.projectEvent);
                Assert.IsType<cPanelActivityEventAppointment>(shownEventPanel(p));
                Assert.Equal(d.projectEvent, shownEventPanel(p).eventId);

                // Clears the captured messages so that Single sees only the message caused by the
                // next move.
                cDwMsg.messages.Clear();
                moveTo(g, unknown);
                Assert.Null(shownEventPanel(p));
                Assert.Equal(string.Format(rsc.cPanelEventValidation_showEvent_unknownEventType, 9), cDwMsg.messages.Single().text);
            }
        }

        [Fact]
        public void the_summary_averages_the_selected_rows_or_else_the_filtered_rows_and_exports_them()
        {
            var d = new cData();
            using (fEventValidation f = open(d.companyA))
            {
                cPanelEventValidation p = panel(f);
                cDwDataGrid g = grid(p);
                var summary = field<cPanelAttrEventValidation>(p, "pAttrEventValidation");
                // Read as object and then cast, because the field's declared type need not be
                // cAttrEventValuationDs itself.
                var attrDs = (cAttrEventValuationDs)field<object>(summary, "_attrDs");
                // the averages the summary list shows
                Func<double[]> values = () => field<ListView>(summary, "lvAttr").Items.Cast<ListViewItem>().Select(i => double.Parse(i.SubItems[2].Text)).OrderBy(v => v).ToArray();
                // Kept to check later that refreshing the summary does not add attribute type rows
                // again.
                int categories = attrDs.tAttributeType.Rows.Count;

                // on opening: the company's activity events (4, 2, 5) and its group event (3)
                Assert.Equal(new[] { 3.0, 3.667 }, values());

                // nothing selected: the rows that pass the filter
                field<cGrdFilter>(p, "grdFltrEvent").filterText = "Kontrolle";
                call(p, "mciUpdateSummary_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { 2.0 }, values());
                Assert.Same(field<TabPage>(p, "tbSummary"), field<TabControl>(p, "tabEvent").SelectedTab);

                field<cGrdFilter>(p, "grdFltrEvent").filterText = "";
                // Selecting the appointment (4) and the group event (3) gives two averages, one
                // per level: 4.0 and 3.0.
                g.Select(index(g, d.projectEvent));
                g.Select(index(g, d.groupEvent, 2));
                call(p, "mciUpdateSummary_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { 3.0, 4.0 }, values());
                Assert.Equal(categories, attrDs.tAttributeType.Rows.Count);

                // the Excel export writes the file named in its save dialog
                string file = Path.Combine(Path.GetTempPath(), "summary-" + Guid.NewGuid().ToString("N") + ".xls");
                // A second timer answers the save dialog, which createExcelList shows modally. It
                // finds the dialog by the combo box holding the default name "Attribute.xls", puts
                // the temp path in it and presses the accept button.
                var answer = new Timer { Interval = 500 };
                answer.Tick += (s, e) =>
                {
                    Form dlg = Application.OpenForms.Cast<Form>().LastOrDefault(x => all(x).OfType<ComboBox>().Any(c => c.Text == "Attribute.xls"));
                    if (dlg == null) return;
                    answer.Stop();
                    all(dlg).OfType<ComboBox>().First(c => c.Text == "Attribute.xls").Text = file;
                    ((Button)dlg.AcceptButton).PerformClick();
                };
                answer.Start();
                // Blocks until the save dialog is answered by the timer above.
                call(summary, "createExcelList");
                answer.Dispose();
                // The exported file must contain the text "Daten"; it is deleted afterwards.
                Assert.Contains("Daten", File.ReadAllText(file));
                File.Delete(file);
            }
        }

        /// <summary>
        /// Flattens the control tree depth first, so nested combo boxes of the save dialog are
        /// found.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> all(Control c) =>
            c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));

        [Fact]
        public void the_context_menu_updates_the_grid_jumps_through_cSwitchPanel_and_filters_the_rows()
        {
            var d = new cData();
            // The cSwitchPanel delegates are static, so the originals are saved here and restored
            // in finally for the other tests.
            var project = cSwitchPanel.ShowProject;
            var contract = cSwitchPanel.ShowContract;
            var service = cSwitchPanel.ShowService;
            var activity = cSwitchPanel.ShowActivity;
            string jumps = "";
            // Each replacement appends a line to jumps, and the single string comparison below
            // then checks every jump and its order.
            cSwitchPanel.ShowProject = (id, det, act) => jumps += "project " + id + ";";
            cSwitchPanel.ShowContract = (id, det, act) => jumps += string.Format("contract {0} activity {1} {2};", id, act.id, act.objectType);
            cSwitchPanel.ShowService = (id, det, act) => jumps += string.Format("service {0} activity {1} {2};", id, act.id, act.objectType);
            cSwitchPanel.ShowActivity = act => jumps += string.Format("activity {0} {1} event {2} project {3};", act.id, act.objectType, act.eventId, act.activateProjectId);
            try
            {
                using (fEventValidation f = open(d.companyA))
                {
                    cPanelEventValidation p = panel(f);
                    cDwDataGrid g = grid(p);

                    // An event of type 0 added after the dialog opened; it shows up only once the
                    // grid's update item reloads.
                    int added = cDbFixture.insert("INSERT INTO tActivityEvent (parentId, eventType, eventDate, name) VALUES (?, 0, ?, ?)", d.masterA, new DateTime(2026, 6, 1), "Nachtrag");
                    call(p, "mciUpdateGrid_Click", null, EventArgs.Empty);
                    Assert.Contains(added, ids(g));

                    // Each right click makes a row the menu's target before its handler is called.
                    rightClick(g, d.projectEvent);
                    call(p, "mciSwitchToEvent_Click", null, EventArgs.Empty);
                    rightClick(g, d.contractEvent);
                    call(p, "mciSwitchToActivity_Click", null, EventArgs.Empty);
                    rightClick(g, d.groupEvent, 2);
                    call(p, "mciSwitchToActivity_Click", null, EventArgs.Empty);
                    rightClick(g, d.projectEvent);
                    call(p, "mciSwitchToParentObject_Click", null, EventArgs.Empty);
                    // The project event jumps to its activity with event and project id. The
                    // contract event opens the contract with its activity, and the group event
                    // opens the service with the group as an activityGroup. The parent-object item
                    // leads to the project.
                    Assert.Equal(string.Format("activity {0} activity event {1} project {2};contract {3} activity {4} activity;service {5} activity {6} activityGroup;project {2};",
                        d.masterA, d.projectEvent, d.project, d.contract, d.masterA + 1, d.service, d.group), jumps);

                    // the filter item shows the bar; its text filters the rows through the grid's view, the event tab follows
                    MenuItem filterItem = g.ContextMenu.MenuItems.Cast<MenuItem>().Last();
                    var filter = field<cGrdFilter>(p, "grdFltrEvent");
                    filterItem.PerformClick();
                    filterItem.PerformClick();
                    Assert.True(filter.Visible);
                    // "Wartung" leaves only the contract event, and the filter is applied as the
                    // view's RowFilter.
                    filter.filterText = "Wartung";
                    Assert.NotEqual("", g.dataView.RowFilter);
                    Assert.Equal(new[] { d.contractEvent }, ids(g));
                    filter.filterText = "nichts";
                    // With no row left, no event panel is shown.
                    Assert.Empty(ids(g));
                    Assert.Null(shownEventPanel(p));
                    filter.filterText = "";
                    Application.DoEvents();
                    // Five rows: the four from cData plus the one added above; the shown panel
                    // follows the current row again.
                    Assert.Equal(5, g.dataView.Count);
                    Assert.Equal((int)g.currentRow["id"], shownEventPanel(p).eventId);
                }
            }
            finally
            {
                cSwitchPanel.ShowProject = project;
                cSwitchPanel.ShowContract = contract;
                cSwitchPanel.ShowService = service;
                cSwitchPanel.ShowActivity = activity;
            }
        }

        [Fact]
        public void the_valuation_button_rates_the_company_of_the_events_says_when_no_row_is_left_and_Escape_closes()
        {
            var d = new cData();
            // The three address attribute types that the valuation writes are inserted only if
            // VALNUM is missing, so repeated runs do not duplicate them.
            if (dw.whDb.dLookupSQL("id", "tAddrAttributeType", "code = 'VALNUM'", -1).Equals(-1))
                dw.whDb.execute("INSERT INTO tAddrAttributeType (code, dataType) VALUES ('VALNUM', 2), ('VALON', 3), ('VALBY', 0)");
            Exception failure = null;
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.OfType<fEventValidation>().FirstOrDefault();
                if (f == null) return;
                timer.Stop();
                try
                {
                    cPanelEventValidation p = panel(f);
                    cDwMsg.messages.Clear();
                    field<cDwButton>(f, "cmdCreateSupplierValuation").PerformClick();
                    // (4 + 2 + 5 + 3) * 2 / 4
                    Assert.Equal(7.0, companyValue(d.companyA, "VALNUM", "vReal"));
                    Assert.Equal(DateTime.Today, ((DateTime)companyValue(d.companyA, "VALON", "vDateTime")).Date);
                    Assert.Equal(dw.userName(), companyValue(d.companyA, "VALBY", "vString"));
                    // Company B has no rows in company A's grid, so it gets no value.
                    Assert.Equal(DBNull.Value, companyValue(d.companyB, "VALNUM", "vReal"));
                    Assert.Equal(string.Format(rsc.cEventValidationDs_createSupplierValuation_success, 1), cDwMsg.messages.Single().text);

                    cDwMsg.messages.Clear();
                    // A filter that matches nothing leaves no rows, and the button reports
                    // noLineSelected instead of rating.
                    field<cGrdFilter>(p, "grdFltrEvent").filterText = "nichts";
                    field<cDwButton>(f, "cmdCreateSupplierValuation").PerformClick();
                    Assert.Equal(rsc.noLineSelected, cDwMsg.messages.Single().text);

                    // a date set in a picker keeps the picker's window (and so the keys); Escape there closes the dialog
                    var range = field<cDwSelectDateRange>(p, "selDatRng");
                    DateTimePicker start = field<DateTimePicker>(range, "dtpStart");
                    // The window handle is recorded to prove that checking the start date does not
                    // recreate the picker's window.
                    IntPtr window = start.Handle;
                    start.Checked = true;
                    call(range, "dtp_ValueChanged", start, EventArgs.Empty);
                    Assert.Equal(window, start.Handle);
                    start.Focus();
                    // Escape in the picker closes the dialog, which lets showEventByCompany
                    // return.
                    key(start, Keys.Escape);
                }
                catch (Exception ex)
                {
                    failure = ex;
                    f.Close();
                }
            };
            timer.Start();
            cEventValidation.createIEventValidation().showEventByCompany(null, d.companyA);
            timer.Dispose();
            if (failure != null) throw failure;
        }

        [Fact]
        public void the_embeddable_panel_filled_with_minus_one_lists_all_companies_with_the_supplier_column()
        {
            var d = new cData();
            using (var host = new Form())
            {
                cDwPanelExternal p = cEventValidation.createIEventValidation().createPanelEventValidation();
                p.Dock = DockStyle.Fill;
                host.Controls.Add(p);
                // Filling with -1 lists the events of all companies and adds the supplier column.
                p.fill(-1);
                host.Show();
                Application.DoEvents();

                cDwDataGrid g = grid(p);
                DataGridColumnStyle supplier = g.TableStyles[0].GridColumnStyles["companyName"];
                Assert.Equal(rsc.supplierNameColumn, supplier.HeaderText);
                // The grid's ids must include at least company A's appointment and company B's
                // event; other companies' rows may also appear.
                Assert.Subset(ids(g).ToHashSet(), new[] { d.projectEvent, d.eventB }.ToHashSet());
                Assert.Equal("Beta", g.dataView.Cast<DataRowView>().Single(r => (int)r["id"] == d.eventB && (int)r["eventLevel"] == 1)["companyName"]);

                // then one company: its summary tab, looked at later, shows that company's averages
                p.fill(d.companyA);
                Application.DoEvents();
                field<TabControl>(p, "tabEvent").SelectedTab = field<TabPage>(p, "tbSummary");
                Assert.Equal(new[] { 3.0, 3.667 }, field<ListView>(field<cPanelAttrEventValidation>(p, "pAttrEventValidation"), "lvAttr").Items.Cast<ListViewItem>().Select(i => double.Parse(i.SubItems[2].Text)).OrderBy(v => v));
            }
        }
    }
}
