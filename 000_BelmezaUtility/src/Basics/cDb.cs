using System;
using System.Data;
using System.Data.OleDb;

namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// Helpers for OLE DB parameters and for writing values into DataRows.
    /// </summary>
    public static partial class cDb
    {
        #region Parameters

        public static OleDbParameter newParam(string name, string value)
            => new OleDbParameter(name, OleDbType.VarWChar) { Value = (object)value ?? DBNull.Value };

        public static OleDbParameter newParam(string name, int value)
            => new OleDbParameter(name, OleDbType.Integer) { Value = value };

        public static OleDbParameter newParam(string name, bool value)
            => new OleDbParameter(name, OleDbType.Boolean) { Value = value };

        public static OleDbParameter newParam(string name, OleDbType type)
            => new OleDbParameter(name, type);

        public static OleDbParameter newParam(string name, OleDbType type, object value)
            => new OleDbParameter(name, type) { Value = value ?? DBNull.Value };

        public static OleDbParameter newParam(string name, OleDbType type, int size, object value)
            => new OleDbParameter(name, type, size) { Value = value ?? DBNull.Value };

        /// <summary>An output parameter (its value is read after the command ran).</summary>
        public static OleDbParameter newOutParam(string name, OleDbType type)
            => new OleDbParameter(name, type) { Direction = ParameterDirection.Output };

        #endregion Parameters

        #region Rows

        /// <summary>
        /// Sets a column of the row only when the value differs; returns whether it changed.
        /// </summary>
        public static bool setModifiedValue(DataRow row, DataColumn col, object value)
        {
            object v = value ?? DBNull.Value;
            if (row[col].Equals(v)) return false;
            row[col] = v;
            return true;
        }

        /// <summary>
        /// Sets a text column of the row, cut to the column's MaxLength; an empty text is stored as
        /// NULL when emptyAsNull; with onlyModified the row is changed only when the text differs.
        /// </summary>
        public static void setStringValue(DataRow row, DataColumn col, string value, bool emptyAsNull, bool onlyModified)
        {
            object v = (value == null || (emptyAsNull && value.Length == 0)) ? DBNull.Value
                : (object)(col.MaxLength > 0 && value.Length > col.MaxLength ? value.Substring(0, col.MaxLength) : value);
            if (onlyModified) setModifiedValue(row, col, v);
            else row[col] = v;
        }

        /// <summary>The largest integer value of the column over the table's current rows, or -1 for none.</summary>
        public static int dMax(DataColumn col)
        {
            int max = -1;
            foreach (DataRow r in col.Table.Rows)
                if (r.RowState != DataRowState.Deleted && r.RowState != DataRowState.Detached && r[col] != DBNull.Value)
                    max = Math.Max(max, Convert.ToInt32(r[col]));
            return max;
        }

        /// <summary>Whether the row is set and not deleted or detached.</summary>
        public static bool isCurrent(DataRow row)
            => row != null && row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached;

        #endregion Rows
    }
}
