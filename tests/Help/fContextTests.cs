using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Belmeza.Main;
using Belmeza.StandIn;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;
using Xunit;

namespace Belmeza.Tests.Help
{
    /// <summary>
    /// The context dialog (Extras > Attributes > Context, issue 8): the 20 context kinds with code and
    /// name of the current values, and a row's button picking a new value.
    /// </summary>
    [Collection("db")]
    public class fContextTests
    {
        public fContextTests(cDbFixture db)
        {
            cDwMsg.messages.Clear();
            // as Program.Main does when it starts the modules
            cStandInSelectors.register();
        }

        [Fact]
        public void lists_the_20_kinds_and_a_pick_updates_the_row_and_the_context()
        {
            int company = cDbFixture.insert("INSERT INTO tAddrCompany (name, custCode, supplierCode) VALUES (?, ?, ?)", "Miller Ltd", "K100", "L20");
            int contractA = cDbFixture.insert("INSERT INTO tContract (code, name) VALUES (?, ?)", "C-7", "Maintenance");
            int contractB = cDbFixture.insert("INSERT INTO tContract (code, name) VALUES (?, ?)", "C-8", "Repair");
            dw.context.setPersonId(company, -1);
            dw.context.contractId = contractA;
            try
            {
                using (var fm = new fContext())
                {
                    fm.Show();
                    var grid = (cDwDataGrid)typeof(fTableEdit).GetField("grdMain", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fm);
                    var rows = (DataView)grid.DataSource;
                    Assert.Equal(20, rows.Count);
                    // no filter is joined to its list, so the dialog shows no filter bar
                    Assert.False(fm.Controls.OfType<cGrdFilter>().Single().Visible);
                    Assert.Equal("K100 / L20", rows[3]["code"]);
                    Assert.Equal("Miller Ltd", rows[3]["name"]);
                    Assert.Equal("C-7", rows[10]["code"]);

                    // another module changed the contract; the row's button hands it to the contract picker
                    dw.context.contractId = contractB;
                    Rectangle cell = grid.GetCellBounds(10, 2);
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid,
                        new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.Right - 2, cell.Top + cell.Height / 2, 0) });
                    Assert.Equal("Contract selection (id " + contractB + ")", cStandIn.shownTools[cStandIn.shownTools.Count - 1]);
                    Assert.Equal("C-8", rows[10]["code"]);
                    Assert.Equal("Repair", rows[10]["name"]);
                    Assert.Equal(contractB, dw.context.contractId);
                    Assert.Empty(cDwMsg.messages);
                }
            }
            finally
            {
                dw.context.setPersonId(-1, -1);
                dw.context.contractId = -1;
            }
        }

        private static Control focused(Control c) =>
            c.Controls.Cast<Control>().Select(x => x.Focused ? x : focused(x)).FirstOrDefault(x => x != null);

        /// <summary>Hands a key message to the control as the message loop does.</summary>
        private static void send(Control c, int msg, int key)
        {
            Message m = Message.Create(c.Handle, msg, (IntPtr)key, IntPtr.Zero);
            if (msg != 0x100 || !c.PreProcessMessage(ref m))
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { m });
        }

        /// <summary>Types the text key by key (key-down, char, key-up) where the focus of the form is; '\b' is BackSpace.</summary>
        private static void type(Form form, string text)
        {
            foreach (char c in text)
            {
                Control box = focused(form);
                int key = c == '\b' ? 8 : char.ToUpper(c);
                send(box, 0x100, key);
                send(box, 0x102, c);
                send(box, 0x101, key);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Opens the Transport picker with the row's button of the context dialog, lets the user act in
        /// it, then presses Enter there; returns the picked transport id and the name the row shows.
        /// </summary>
        private static (int id, string name) pickTransport(Action<Form> user)
        {
            EventHandler idle = null;
            idle = (s, e) =>
            {
                Form picker = Application.OpenForms.OfType<fSelectIdBase>().FirstOrDefault();
                if (picker == null) return;
                Application.Idle -= idle;
                user(picker);
                send(focused(picker), 0x100, (int)Keys.Enter);
                if (picker.DialogResult != DialogResult.OK) picker.DialogResult = DialogResult.Cancel;
            };
            Application.Idle += idle;
            try
            {
                using (var fm = new fContext())
                {
                    fm.Show();
                    var grid = (cDwDataGrid)typeof(fTableEdit).GetField("grdMain", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fm);
                    var rows = (DataView)grid.DataSource;
                    int transport = rows.Cast<DataRowView>().ToList().FindIndex(r => (int)r["contextId"] == 5);
                    Rectangle cell = grid.GetCellBounds(transport, 2);
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid,
                        new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.Right - 2, cell.Top + cell.Height / 2, 0) });
                    return (dw.context.transportId, (string)rows[transport]["name"]);
                }
            }
            finally
            {
                Application.Idle -= idle;
                dw.context.transportId = -1;
            }
        }

        [Fact]
        public void the_transport_picker_narrows_its_list_while_the_user_types_and_Enter_picks_the_row()
        {
            cDbFixture.insert("INSERT INTO tWhTransport (projectId, name) VALUES (?, ?)", dw.context.projectId, "LKW Nord");
            int sued = cDbFixture.insert("INSERT INTO tWhTransport (projectId, name) VALUES (?, ?)", dw.context.projectId, "LKW Sued");
            // the user types "Sued" where the focus is (the picker's filter box)
            Assert.Equal((sued, "LKW Sued"), pickTransport(picker => type(picker, "Sued")));
        }

        [Fact]
        public void the_transport_picker_lists_all_its_rows_again_when_a_filter_that_matched_nothing_is_cleared()
        {
            cDbFixture.insert("INSERT INTO tWhTransport (projectId, name) VALUES (?, ?)", dw.context.projectId, "LKW Nord");
            cDbFixture.insert("INSERT INTO tWhTransport (projectId, name) VALUES (?, ?)", dw.context.projectId, "LKW Sued");
            int listed = 0, shown = -1;
            bool typing = false;
            var picked = pickTransport(picker =>
            {
                // a typo that matches nothing, then three BackSpaces
                type(picker, "zzz\b\b\b");
                var grid = picker.Controls.OfType<cDwDataGrid>().Single();
                listed = grid.dataView.Count;
                shown = grid.VisibleRowCount;
                typing = picker.Controls.OfType<cGrdFilter>().Single().ContainsFocus;
            });
            Assert.True(listed >= 2);
            Assert.Equal(listed, shown);
            Assert.True(typing);
            // Enter picks the first row shown
            Assert.Equal("LKW Nord", picked.name);
        }
    }
}
