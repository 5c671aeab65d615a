extern alias belmeza;
using System;
using System.Windows.Forms;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Xunit;
using OleDbParameter = belmeza::System.Data.OleDb.OleDbParameter;

namespace Belmeza.Tests
{
    /// <summary>
    /// Opens the test database and logs in the user as Program.Main does; messages are recorded, not shown.
    /// </summary>
    public class cDbFixture
    {
        public cDbFixture()
        {
            if (dw.whDb == null)
            {
                dw.openDb("whDb");
                dw.login();
            }
            cDwMsg.autoAnswer = DialogResult.OK;
        }

        /// <summary>Executes an INSERT ... RETURNING id with parameters and returns the id.</summary>
        public static int insert(string sql, params object[] values)
        {
            return Convert.ToInt32(dw.whDb.dLookupSQL(sql + " RETURNING id", pars(values), -1));
        }

        /// <summary>The values as parameters for the ? markers of a statement.</summary>
        public static OleDbParameter[] pars(params object[] values)
        {
            var pars = new OleDbParameter[values.Length];
            for (int i = 0; i < values.Length; i++) pars[i] = new OleDbParameter("p" + i, values[i] ?? DBNull.Value);
            return pars;
        }
    }

    [CollectionDefinition("db")]
    public class cDbCollection : ICollectionFixture<cDbFixture> { }
}
