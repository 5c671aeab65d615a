using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Belmeza.Database;
using Belmeza.Utility.Basics;

namespace Belmeza.Utility
{
    /// <summary>
    /// The program's static hub: the open database, the logged-in user, the settings, the user
    /// rights and the start of the program.
    /// </summary>
    public static partial class dw
    {
        #region Enums

        /// <summary>The module the program was started as.</summary>
        public enum startModuleT { none, mainProduct, warehouse, production, speedCalc }

        #endregion Enums

        #region Fields

        private static cWhDb _whDb;
        private static int _userId = -1;
        private static string _userName;
        private static string _userNameLong;
        private static cDwSetting _dwSetting;
        private static IUserRights _userRights;
        private static ILocalization _localization;

        #endregion Fields

        #region Properties

        /// <summary>The warehouse database, null while none is open.</summary>
        public static cWhDb whDb => _whDb;

        /// <summary>The name of the open connection (the setting's name), shown in window titles.</summary>
        public static string connectionName { get; private set; }

        /// <summary>The per-user settings (table tSettings).</summary>
        public static cDwSetting dwSetting => _dwSetting;

        /// <summary>The form the program runs (the portal).</summary>
        public static Form startForm { get; set; }

        /// <summary>The module the program was started as.</summary>
        public static startModuleT startModule { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Opens the database named by the connection string setting of the program's .config file.
        /// </summary>
        public static void openDb(string name)
        {
            ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings[name];
            if (cs == null) throw new ConfigurationErrorsException("connection string '" + name + "' missing in the .config file");
            _whDb = new cWhDb(cs.ConnectionString);
            connectionName = name;
        }

        /// <summary>
        /// Logs in the operating system's user: reads (or, on the first start, creates) its row in
        /// tUser and loads its settings and rights.
        /// </summary>
        public static void login()
        {
            _userName = Environment.UserName;
            var pUser = new[] { new OleDbParameter("userName", OleDbType.VarWChar, 50) { Value = _userName } };
            using (var cmd = _whDb.newCommand("SELECT id, userNameLong FROM tUser WHERE userName = ?", pUser))
            using (var rdr = cmd.ExecuteReader())
            {
                if (rdr.Read())
                {
                    _userId = rdr.GetInt32(0);
                    _userNameLong = rdr.IsDBNull(1) ? _userName : rdr.GetString(1);
                }
                cmd.Parameters.Clear();
            }
            if (_userId == -1)
            {
                _whDb.execute("INSERT INTO tUser (userName, userNameLong) VALUES (?, ?)", new[] {
                    new OleDbParameter("userName", OleDbType.VarWChar, 50) { Value = _userName },
                    new OleDbParameter("userNameLong", OleDbType.VarWChar, 100) { Value = _userName } });
                _userId = (int)_whDb.dLookup("id", "tUser", "userName", _userName);
                _userNameLong = _userName;
            }
            _dwSetting = new cDwSetting(_whDb, _userName);
            _userRights = new cUserRights(_whDb, _userName);
        }

        /// <summary>The login name of the current user.</summary>
        public static string userName() => _userName;

        /// <summary>The id of the current user in tUser.</summary>
        public static int userId() => _userId;

        /// <summary>The full name of the current user.</summary>
        public static string userNameLong() => _userNameLong;

        /// <summary>The translations of database texts into the user's language.</summary>
        public static ILocalization dwLocalization() => _localization ?? (_localization = new cDwLocalization(_whDb));

        /// <summary>The rights and licences of the current user.</summary>
        public static IUserRights userRights() => _userRights;

        /// <summary>Whether the current user holds the licence (any of the OR-ed flags).</summary>
        public static bool checkLic(licenseT lic) => _userRights.checkLic(lic);

        /// <summary>
        /// Sets the change stamp of a row (changedBy, changedOn) where the table has those columns.
        /// </summary>
        public static void timeStamp(DataRow row)
        {
            DataColumnCollection cols = row.Table.Columns;
            if (cols.Contains("changedBy")) row["changedBy"] = _userName;
            if (cols.Contains("changedOn")) row["changedOn"] = DateTime.Now;
        }

        /// <summary>
        /// The text for a quoted SQL literal: with doubleQuotes its single quotes are doubled.
        /// </summary>
        public static string sqlString(string s, bool doubleQuotes)
        {
            return doubleQuotes ? (s ?? "").Replace("'", "''") : (s ?? "");
        }

        /// <summary>The text cut to at most maxLength characters.</summary>
        public static string cutString(string s, int maxLength)
        {
            return (s == null || s.Length <= maxLength) ? s : s.Substring(0, maxLength);
        }

        /// <summary>The style number of CONVERT for dates in the current culture (104 = dd.mm.yyyy, 101 = mm/dd/yyyy).</summary>
        public static int getSqlDateStyle()
        {
            return System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern.StartsWith("M") ? 101 : 104;
        }

        #endregion Methods
    }
}
