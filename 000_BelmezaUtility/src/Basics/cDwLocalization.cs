using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using Belmeza.Database;

namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// Translations from table tLocalization (textType, objectId, language, text) into the user's
    /// interface language; a text without a translation stays as it is.
    /// </summary>
    public partial class cDwLocalization : ILocalization
    {
        #region Fields

        private readonly cWhDb _db;

        #endregion Fields

        #region Constructor

        public cDwLocalization(cWhDb db)
        {
            _db = db;
        }

        #endregion Constructor

        #region Methods

        /// <summary>The translation of the object's text into the user's language, or null.</summary>
        public string translation(localizationTextT textType, int objectId)
        {
            object t = _db.dLookupSQL("SELECT text FROM tLocalization WHERE textType = ? AND objectId = ? AND language = ?", new[] {
                new OleDbParameter("textType", OleDbType.Integer) { Value = (int)textType },
                new OleDbParameter("objectId", OleDbType.Integer) { Value = objectId },
                new OleDbParameter("language", OleDbType.VarWChar, 10) { Value = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName } }, null);
            return (string)t;
        }

        public void translateColumn(localizationTextT textType, DataColumn nameColumn)
        {
            DataTable t = nameColumn.Table;
            foreach (DataRow row in t.Rows)
            {
                if (row.RowState == DataRowState.Deleted || row["id"] == DBNull.Value) continue;
                string text = translation(textType, Convert.ToInt32(row["id"]));
                if (text == null) continue;
                bool unchanged = row.RowState == DataRowState.Unchanged;
                bool ro = nameColumn.ReadOnly;
                nameColumn.ReadOnly = false;
                row[nameColumn] = text;
                nameColumn.ReadOnly = ro;
                // a translation is shown only: it is not written back as a change of the row
                if (unchanged) row.AcceptChanges();
            }
        }

        #endregion Methods
    }
}
