using System;
using System.Data.OleDb;

namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// Layout settings of the framework controls (column layouts, splitter positions, form
    /// positions, shown pages): text values stored per user under a name, in tSettings rows with
    /// setting = layoutSetting, the name in vString and the value in vString2.
    /// </summary>
    public partial class cDwSetting
    {
        #region Layout settings

        /// <summary>The setting number of the layout rows (outside the numbers of settingT).</summary>
        public const int layoutSetting = 9001;

        /// <summary>The stored layout value of the name, or null when none is stored.</summary>
        public string getLayout(string name)
        {
            object v = _db.dLookupSQL("SELECT vString2 FROM tSettings WHERE userName = ? AND setting = ? AND vString = ?", layoutParams(name), DBNull.Value);
            return v == DBNull.Value ? null : (string)v;
        }

        /// <summary>Stores the layout value of the name.</summary>
        public void setLayout(string name, string value)
        {
            OleDbParameter[] pars()
            {
                OleDbParameter[] key = layoutParams(name);
                return new[] { new OleDbParameter("vString2", OleDbType.VarWChar) { Value = (object)value ?? DBNull.Value }, key[0], key[1], key[2] };
            }
            if (_db.execute("UPDATE tSettings SET vString2 = ? WHERE userName = ? AND setting = ? AND vString = ?", pars()) == 0)
                _db.execute("INSERT INTO tSettings (vString2, userName, setting, vString) VALUES (?, ?, ?, ?)", pars());
        }

        private OleDbParameter[] layoutParams(string name)
        {
            return new[] {
                new OleDbParameter("userName", OleDbType.VarWChar, 50) { Value = _userName },
                new OleDbParameter("setting", OleDbType.Integer) { Value = layoutSetting },
                new OleDbParameter("vString", OleDbType.VarWChar) { Value = name } };
        }

        #endregion Layout settings
    }
}
