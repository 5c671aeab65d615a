using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// Base of hand-written typed tables: a DataTable whose rows are all of one row class,
    /// enumerable as that class (LINQ, foreach).
    /// </summary>
    public class cTypedTable<TRow> : DataTable, IEnumerable<TRow> where TRow : DataRow
    {
        #region fields

        private readonly Func<DataRowBuilder, TRow> _newRow;

        #endregion

        #region constructor

        /// <param name="columns">pairs of column name and column type</param>
        protected cTypedTable(string tableName, Func<DataRowBuilder, TRow> newRow, params object[] columns)
            : base(tableName)
        {
            _newRow = newRow;
            for (int i = 0; i < columns.Length; i += 2)
                Columns.Add((string)columns[i], (Type)columns[i + 1]);
        }

        #endregion

        #region members

        public int Count => Rows.Count;

        public TRow this[int index] => (TRow)Rows[index];

        /// <summary>
        /// Makes the column the primary key; an identity key counts down from -1 until the
        /// database gives the real id.
        /// </summary>
        protected void setKey(string column, bool identity)
        {
            DataColumn key = Columns[column];
            if (identity)
            {
                key.AutoIncrement = true;
                key.AutoIncrementSeed = -1;
                key.AutoIncrementStep = -1;
            }
            PrimaryKey = new[] { key };
        }

        protected override Type GetRowType() => typeof(TRow);

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => _newRow(builder);

        public IEnumerator<TRow> GetEnumerator()
        {
            foreach (DataRow row in Rows)
                yield return (TRow)row;
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        #endregion
    }
}
