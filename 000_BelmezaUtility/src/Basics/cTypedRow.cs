using System;
using System.Data;

namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// Base of hand-written typed rows: column access by name.
    /// </summary>
    public class cTypedRow : DataRow
    {
        protected cTypedRow(DataRowBuilder builder) : base(builder) { }

        #region members

        /// <summary>The value; reading a NULL value type throws.</summary>
        protected T get<T>(string column) => (T)this[column];

        /// <summary>A string column; NULL reads as null.</summary>
        protected string str(string column) => this[column] as string;

        /// <summary>A string column whose NULL reads as "".</summary>
        protected string strEmpty(string column) => this[column] as string ?? "";

        protected void set(string column, object value) => this[column] = value ?? DBNull.Value;

        #endregion
    }
}
