/*
 * Fills DataTable columns with translations from tLocalization, looked up by text type, object id,
 * field and the current UI culture's two-letter language code. Each public overload wraps its
 * arguments in translation requests and hands them, with the rows to process, to translateRows.
 * translateRows writes each found translation into the request's target column. getTranslationCopy
 * only creates a cTranslationCopy over the given database.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Linq;
using Belmeza.Database;

namespace Belmeza.Utility.Basics
{
    public partial class cDwLocalization
    {
        #region Methods

        public void translateColumn(localizationTextT textType, string textField, DataTable table, string idColumn, string targetColumn)
        {
            translateColumn(new cTranslationRequest(textType, textField, table, idColumn, targetColumn));
        }

        public void translateColumn(params cTranslationRequest[] requests)
        {
            foreach (cTranslationRequest r in requests)
            {
                // Every row of the id column's table is passed, deleted ones included;
                // translateRows skips those.
                translateRows(r.idColumn.Table.Rows.Cast<DataRow>().ToArray(), r);
            }
        }

        public void translateColumn(DataRow[] rows, params cTranslationRequest[] requests)
        {
            foreach (cTranslationRequest r in requests)
            {
                translateRows(rows, r);
            }
        }

        public ITranslationCopy getTranslationCopy(cWhDb db)
        {
            return new cTranslationCopy(db);
        }

        /// <summary>
        /// The translation of one text of an object into the user's language, or null; a row without
        /// a field is the object's name.
        /// </summary>
        private string translation(localizationTextT textType, int objectId, string field)
        {
            // COALESCE lets a stored row without a field stand for the name: asking for field
            // "name" matches rows whose field is NULL or 'name'.
            object t = _db.dLookupSQL("SELECT text FROM tLocalization WHERE textType = ? AND objectId = ? AND language = ? AND COALESCE(field, 'name') = ?", new[] {
                new OleDbParameter("textType", OleDbType.Integer) { Value = (int)textType },
                new OleDbParameter("objectId", OleDbType.Integer) { Value = objectId },
                new OleDbParameter("language", OleDbType.VarWChar, 10) { Value = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName },
                new OleDbParameter("field", OleDbType.VarWChar, 50) { Value = field } }, null);
            // Unless the lookup returns a string, the result is null and the row keeps its text.
            return t as string;
        }

        private void translateRows(DataRow[] rows, cTranslationRequest r)
        {
            foreach (DataRow row in rows)
            {
                // A deleted row's values cannot be read, and a row without an id has nothing to
                // look up.
                if (row.RowState == DataRowState.Deleted || row[r.idColumn] == DBNull.Value) continue;
                string text = translation(r.textType, Convert.ToInt32(row[r.idColumn]), r.sourceField);
                if (text == null) continue;
                // Only an Unchanged row is reset below; in an Added or Modified row the
                // translation stays part of the pending changes.
                bool unchanged = row.RowState == DataRowState.Unchanged;
                bool ro = r.targetColumn.ReadOnly;
                // The read-only flag is lifted only for this write and restored right after.
                r.targetColumn.ReadOnly = false;
                row[r.targetColumn] = text;
                r.targetColumn.ReadOnly = ro;
                // a translation is shown only: it is not written back as a change of the row
                if (unchanged) row.AcceptChanges();
            }
        }

        #endregion Methods
    }
}
