using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// Id lists in the format the database's list functions parse (dbo.tblFromList2,
    /// dbo.tblFromListDistinct): the ids joined by commas, e.g. "3,5,8".
    /// </summary>
    public static partial class cIdList
    {
        public static string list(int[] ids) => string.Join(",", ids);

        /// <summary>The ids of the column over the table's rows (with unique: each once).</summary>
        public static string list(DataColumn col, bool unique)
        {
            int[] ids = array(col);
            return list(unique ? cIdList.unique(ids) : ids);
        }

        /// <summary>The ids of the named column of the rows.</summary>
        public static string list(DataRow[] rows, string columnName)
            => list(rows.Where(r => r[columnName] != DBNull.Value).Select(r => Convert.ToInt32(r[columnName])).ToArray());

        /// <summary>The values of the named column of the rows as SQL text literals joined by commas ('a','b').</summary>
        public static string nameList(DataRow[] rows, string columnName)
            => string.Join(",", rows.Where(r => r[columnName] != DBNull.Value).Select(r => "'" + Convert.ToString(r[columnName]).Replace("'", "''") + "'"));

        /// <summary>The values of the column over all rows, joined by separator, each enclosed in quote ('\0': none).</summary>
        public static string nameList(DataColumn col, char separator, char quote)
        {
            var sb = new StringBuilder();
            foreach (DataRow r in col.Table.Rows)
            {
                if (r.RowState == DataRowState.Deleted || r[col] == DBNull.Value) continue;
                if (sb.Length > 0) sb.Append(separator);
                if (quote != '\0') sb.Append(quote);
                sb.Append(Convert.ToString(r[col]));
                if (quote != '\0') sb.Append(quote);
            }
            return sb.ToString();
        }

        /// <summary>The integer values of the column over all rows of its table.</summary>
        public static int[] array(DataColumn col)
        {
            var ids = new List<int>();
            foreach (DataRow r in col.Table.Rows)
                if (r.RowState != DataRowState.Deleted && r[col] != DBNull.Value) ids.Add(Convert.ToInt32(r[col]));
            return ids.ToArray();
        }

        /// <summary>The ids, each once, in their first order.</summary>
        public static int[] unique(int[] ids) => ids.Distinct().ToArray();
    }
}
