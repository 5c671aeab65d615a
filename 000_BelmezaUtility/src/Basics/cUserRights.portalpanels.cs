using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// Rights on single objects (table tObjectRight: objectType, objectId, userName, rights as
    /// rightsT flags): an object without rows is open to everyone, an object with rows only to the
    /// users listed, with their rights.
    /// </summary>
    public partial class cUserRights
    {
        public bool allowEditNode(int id, objectT objectType, rightsT level)
        {
            object rights = _db.dLookupSQL("SELECT CASE WHEN COUNT(*) = 0 THEN -1 ELSE COALESCE(MAX(CASE WHEN userName = ? THEN rights END), 0) END " +
                "FROM tObjectRight WHERE objectType = ? AND objectId = ?", new[] {
                new OleDbParameter("userName", OleDbType.VarWChar, 50) { Value = _userName },
                new OleDbParameter("objectType", OleDbType.Integer) { Value = (int)objectType },
                new OleDbParameter("objectId", OleDbType.Integer) { Value = id } }, 0);
            return ((rightsT)Convert.ToInt32(rights) & level) == level;
        }

        public void deleteSecretObjects(DataColumn idColumn, objectT objectType, rightsT level)
        {
            var secret = new HashSet<int>();
            using (OleDbCommand cmd = _db.newCommand("SELECT objectId FROM tObjectRight WHERE objectType = ? GROUP BY objectId " +
                "HAVING (COALESCE(MAX(CASE WHEN userName = ? THEN rights END), 0) & ?) <> ?", new[] {
                new OleDbParameter("objectType", OleDbType.Integer) { Value = (int)objectType },
                new OleDbParameter("userName", OleDbType.VarWChar, 50) { Value = _userName },
                new OleDbParameter("level", OleDbType.Integer) { Value = (int)level },
                new OleDbParameter("level2", OleDbType.Integer) { Value = (int)level } }))
            using (OleDbDataReader rdr = cmd.ExecuteReader())
            {
                while (rdr.Read()) secret.Add(rdr.GetInt32(0));
            }
            DataTable table = idColumn.Table;
            for (int i = table.Rows.Count - 1; i >= 0; i--)
            {
                DataRow row = table.Rows[i];
                if (row.RowState != DataRowState.Deleted && row[idColumn] != DBNull.Value && secret.Contains(Convert.ToInt32(row[idColumn])))
                {
                    table.Rows.RemoveAt(i);
                }
            }
        }
    }
}
