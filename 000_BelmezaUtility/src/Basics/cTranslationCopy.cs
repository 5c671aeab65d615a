/*
 * Copies the tLocalization rows of source objects onto their copies. Callers register pairs with
 * add. They call beforeUpdate before saving the copies' table and afterUpdate after it, so each
 * pair's target id becomes the key the saved row received. Then they call copy. All steps share
 * _pairs, and _pending holds the rows between the two update calls.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using Belmeza.Database;

namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// Copies rows of tLocalization from source objects to their copies (see ITranslationCopy).
    /// </summary>
    public class cTranslationCopy : ITranslationCopy
    {
        #region fields

        private readonly cWhDb _db;
        private readonly List<(localizationTextT textType, int sourceId, int targetId)> _pairs = new List<(localizationTextT, int, int)>();
        private readonly List<(localizationTextT textType, int sourceId, DataRow target)> _pending = new List<(localizationTextT, int, DataRow)>();

        #endregion

        #region constructor

        public cTranslationCopy(cWhDb db)
        {
            _db = db;
        }

        #endregion

        #region ITranslationCopy

        public void add(localizationTextT textType, int sourceId, int targetId)
        {
            _pairs.Add((textType, sourceId, targetId));
        }

        /// <summary>Remembers the rows of the copies, whose ids change when they are saved.</summary>
        public void beforeUpdate(localizationTextT textType, DataTable table)
        {
            _pending.Clear();
            DataColumn key = table.PrimaryKey[0];
            foreach (var pair in _pairs.FindAll(p => p.textType == textType))
            {
                // Find looks the row up by the table's primary key, so targetId must be the copy's
                // current key. A target not in the table gets no pending entry, and its pair keeps
                // its old id.
                DataRow row = table.Rows.Find(pair.targetId);
                if (row != null) _pending.Add((pair.textType, pair.sourceId, row));
            }
        }

        /// <summary>Takes the ids the saved copies got from the database.</summary>
        public void afterUpdate()
        {
            foreach (var p in _pending)
            {
                // The pair is re-added with the key the row now holds, e.g. (type, 5, -1) becomes
                // (type, 5, 42). A detached or deleted row leaves no pair.
                _pairs.RemoveAll(x => x.textType == p.textType && x.sourceId == p.sourceId);
                if (p.target.RowState != DataRowState.Detached && p.target.RowState != DataRowState.Deleted)
                {
                    DataColumn key = p.target.Table.PrimaryKey[0];
                    _pairs.Add((p.textType, p.sourceId, (int)p.target[key]));
                }
            }
            _pending.Clear();
        }

        /// <summary>Writes the translations of each source object for its copy.</summary>
        public void copy()
        {
            foreach (var pair in _pairs)
            {
                // The ? parameters bind by position, so targetId comes first, then textType and
                // sourceId.
                _db.execute("INSERT INTO tLocalization (textType, objectId, language, text, field) " +
                    "SELECT textType, ?, language, text, field FROM tLocalization WHERE (textType = ?) AND (objectId = ?)", new[] {
                    new OleDbParameter("targetId", OleDbType.Integer) { Value = pair.targetId },
                    new OleDbParameter("textType", OleDbType.Integer) { Value = (int)pair.textType },
                    new OleDbParameter("sourceId", OleDbType.Integer) { Value = pair.sourceId } });
            }
            // After clearing, a second copy call writes nothing.
            _pairs.Clear();
        }

        #endregion
    }
}
