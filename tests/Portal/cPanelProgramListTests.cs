/*
 * Tests cPanelProgramList and fProgramSetup against tPortalProgram rows of the current user. The
 * list shows active programs only, and a double-click runs the selected one. The real proof that
 * it ran is a file created by /usr/bin/touch. The setup dialog is modal, so every test drives it
 * from an Application.Idle handler that finds the open form, unsubscribes itself, works on the
 * grid, and ends with OK or Cancel; results are stored in locals and asserted after the dialog
 * returns. withSetup holds this pattern for the tests that cancel.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Belmeza.Main;
using Belmeza.Main.Portal;
using Belmeza.Project;
using Belmeza.Utility;
using Belmeza.Utility.ControlLib;
using Xunit;

namespace Belmeza.Tests.Portal
{
    /// <summary>
    /// The program list (issue 6, job 2): the active programs, a double-click starts one, and its menu
    /// opens fProgramSetup, whose saved rows the list shows afterwards.
    /// </summary>
    [Collection("db")]
    public class cPanelProgramListTests
    {
        public cPanelProgramListTests(cDbFixture db) { }

        private static T field<T>(Type type, object o, string name) =>
            (T)type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        [Fact]
        public void lists_the_active_programs_starts_one_on_double_click_and_shows_what_the_setup_saved()
        {
            string started = Path.Combine(Path.GetTempPath(), "issue6-" + Guid.NewGuid().ToString("N"));
            string user = dw.userName();
            // Only the current user's rows are replaced. Touch leaves active at its default, and
            // the list shows it; Off is stored with active 0.
            dw.whDb.execute("DELETE FROM tPortalProgram WHERE userName = ?", cDbFixture.pars(user));
            cDbFixture.insert("INSERT INTO tPortalProgram (userName, name, programType, sequence, path, commandLine) VALUES (?, 'Touch', 0, 1, '/usr/bin/touch', ?)", user, started);
            cDbFixture.insert("INSERT INTO tPortalProgram (userName, name, programType, sequence, active, path) VALUES (?, 'Off', 0, 2, 0, '/bin/true')", user);

            using (var form = new Form())
            {
                // The list is built through the project factory and then cast to the concrete
                // panel.
                var list = (cPanelProgramList)cProjectExe.createIProjectExe().createPanelProgramList();
                form.Controls.Add(list);
                form.Show();
                list.init(true);
                list.fill(-1);
                var lst = field<ListView>(typeof(cPanelProgramList), list, "lstProgram");
                ListViewItem touch = lst.Items.Cast<ListViewItem>().Single(i => i.Text == "Touch");
                Assert.DoesNotContain(lst.Items.Cast<ListViewItem>(), i => i.Text == "Off");

                touch.Selected = true;
                // The double-click handler acts on the selected item, so Touch is selected first.
                typeof(cPanelProgramList).GetMethod("lstProgram_DoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { lst, EventArgs.Empty });
                // The program runs as a separate process, so the test polls for its file for up to
                // about ten seconds.
                Assert.True(cPanelProgramTests.waitFor(() => File.Exists(started)));

                // menu Setup > Application: a new program is added in the dialog and saved with OK
                string filtered = null;
                EventHandler idle = null;
                idle = (s, e) =>
                {
                    fProgramSetup setup = Application.OpenForms.OfType<fProgramSetup>().FirstOrDefault();
                    if (setup == null) return;
                    Application.Idle -= idle;
                    // the filter bar narrows the list to the program typed in
                    var filter = field<cGrdFilter>(typeof(fTableEdit), setup, "grdFltrMain");
                    var grid = field<cDwDataGrid>(typeof(fTableEdit), setup, "grdMain");
                    filter.filterText = "Touch";
                    Application.DoEvents();
                    // The counts are stored as text and checked only after the dialog has closed.
                    filtered = grid.dataView.Count + " " + grid.VisibleRowCount;
                    // The filter is emptied so the grid shows all rows again before the new row is
                    // added and saved.
                    filter.filterText = "";
                    var ds = field<cPortalProgramDs>(typeof(fProgramSetup), setup, "_portalProgramDs");
                    // Only name and path are set. The check after the dialog expects the saved row
                    // to have programType 0 and the current user.
                    SchemaPortalProgram.tPortalProgramRow row = ds.tPortalProgram.NewtPortalProgramRow();
                    row.name = "Editor";
                    row.path = "/bin/true";
                    ds.tPortalProgram.AddtPortalProgramRow(row);
                    field<Button>(typeof(fTableEdit), setup, "cmdOk").PerformClick();
                };
                // an error while the grid paints ends the program (here it is kept)
                Exception error = null;
                // Exceptions raised in message-loop handlers reach Application.ThreadException.
                // Here they are stored so the test can assert on them; the handler is removed once
                // the dialog returns.
                System.Threading.ThreadExceptionEventHandler failed = (s, e) => error = e.Exception;
                Application.ThreadException += failed;
                Application.Idle += idle;
                // The call blocks until the idle handler has clicked OK and the dialog has closed.
                typeof(cPanelProgramList).GetMethod("mciSetupApplication_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { null, EventArgs.Empty });
                Application.ThreadException -= failed;

                Assert.Null(error);
                Assert.Equal("1 2", filtered);
                Assert.Equal(1, Convert.ToInt32(dw.whDb.dLookupSQL("SELECT count(*) FROM tPortalProgram WHERE userName = ? AND name = 'Editor' AND programType = 0", cDbFixture.pars(user), 0)));
                // After the dialog closes, the list shows the newly saved program.
                Assert.Contains(lst.Items.Cast<ListViewItem>(), i => i.Text == "Editor");
                list.formClosing();
            }
        }

        /// <summary>Opens the program setup over an active and an inactive program, runs act on it and its grid, and cancels it.</summary>
        private static void withSetup(Action<fProgramSetup, cDwDataGrid> act)
        {
            string user = dw.userName();
            dw.whDb.execute("DELETE FROM tPortalProgram WHERE userName = ?", cDbFixture.pars(user));
            // Two rows are stored, one active and one inactive, so grid row 0 is On and row 1 is
            // Off.
            cDbFixture.insert("INSERT INTO tPortalProgram (userName, name, programType, sequence, active, path) VALUES (?, 'On', 0, 1, 1, '/bin/true')", user);
            cDbFixture.insert("INSERT INTO tPortalProgram (userName, name, programType, sequence, active, path) VALUES (?, 'Off', 0, 2, 0, '/bin/true')", user);
            EventHandler idle = null;
            idle = (s, e) =>
            {
                fProgramSetup setup = Application.OpenForms.OfType<fProgramSetup>().FirstOrDefault();
                if (setup == null) return;
                Application.Idle -= idle;
                // Cancel runs in finally, so the modal dialog always closes and start returns even
                // when act throws.
                try
                {
                    act(setup, field<cDwDataGrid>(typeof(fTableEdit), setup, "grdMain"));
                }
                finally
                {
                    field<Button>(typeof(fTableEdit), setup, "cmdCancel").PerformClick();
                }
            };
            Application.Idle += idle;
            // start blocks until the dialog is closed by the cancel in the idle handler.
            fProgramSetup.start(null, cPortalProgramDs.programT.Application, false, -1);
        }

        [Fact]
        public void the_program_setup_shows_the_check_box_of_its_first_row_with_its_value()
        {
            // the dark pixels painted in the "active" cell (column 1) of the active first and the inactive second row
            int[] dark = null;
            withSetup((setup, grid) =>
            {
                using (var bitmap = new Bitmap(grid.Width, grid.Height))
                {
                    grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, grid.Size));
                    // For rows 0 and 1, the test counts the pixels of the column-1 cell whose
                    // brightness is below 0.3. For example, a checked box with 40 dark pixels and
                    // an empty one with 12 give dark = {40, 12}.
                    dark = new[] { 0, 1 }.Select(row => grid.GetCellBounds(row, 1)).Select(cell =>
                        Enumerable.Range(cell.Left, cell.Width).Sum(x => Enumerable.Range(cell.Top, cell.Height).Count(y => bitmap.GetPixel(x, y).GetBrightness() < 0.3f))).ToArray();
                }
            });

            // the check mark of the first row adds dark pixels to its box
            Assert.True(dark[0] > dark[1], string.Join(" ", dark));
        }

        [Fact]
        public void the_program_setup_filters_its_current_row_away_with_no_error_dialog()
        {
            string shown = null, filtered = null;
            withSetup((setup, grid) =>
            {
                // the last row is current; an error or a dialog while the filter hides it is kept (the dialog closed)
                grid.CurrentRowIndex = 1;
                // Any modal form other than the setup has its caption stored and is closed, so the
                // test records it instead of hanging.
                EventHandler dialog = (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f != setup);
                    if (box == null) return;
                    shown = box.Text;
                    box.Close();
                };
                Application.Idle += dialog;
                try
                {
                    field<cGrdFilter>(typeof(fTableEdit), setup, "grdFltrMain").filterText = "On";
                    Application.DoEvents();
                    // "1 On" means one row is left and the current row has moved to the remaining
                    // row.
                    filtered = grid.dataView.Count + " " + grid.currentRow["name"];
                }
                catch (Exception ex)
                {
                    shown = ex.Message;
                }
                Application.Idle -= dialog;
            });

            Assert.Null(shown);
            Assert.Equal("1 On", filtered);
        }
    }
}
