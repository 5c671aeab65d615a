using System.Data;
using System.Drawing;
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
    }
}
