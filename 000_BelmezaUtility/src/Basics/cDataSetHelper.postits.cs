using System.Data;
using System.Data.OleDb;

namespace Belmeza.Utility.Basics
{
    public partial class cDataSetHelper
    {
        /// <summary>The tables of the DataSet the helper fills.</summary>
        public DataTableCollection Tables => _ds.Tables;

        /// <summary>
        /// Opens the table over a stored procedure (a command without blanks, e.g.
        /// "sp_portalPostItProjectBuilding") or a query, with the given parameters, and fills it.
        /// </summary>
        public cOpenTable openTableSp(DataTable t, string cmd, OleDbParameter[] pars)
        {
            bool procedure = cmd.Trim().IndexOfAny(new[] { ' ', '\t', '\r', '\n' }) < 0;
            return openTableSp(t, cmd, pars, null, procedure ? CommandType.StoredProcedure : CommandType.Text);
        }
    }
}
