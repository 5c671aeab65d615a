using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Globalization;
using Belmeza.Database;

namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// The settings of one user, stored in table tSettings (userName, setting, vInt, vString, vString2):
    /// value 1 is kept as text in vString (numbers also in vInt), value 2 in vString2.
    /// A setting that was never written gives its default.
    /// </summary>
    public partial class cDwSetting
    {
        #region Fields

        private readonly cWhDb _db;
        private readonly string _userName;

        /// <summary>
        /// The defaults (and so the types) of the settings; a setting not listed is a text, default "".
        /// </summary>
        private static readonly Dictionary<settingT, object> _defaults = new Dictionary<settingT, object>
        {
            { settingT.ACTIVE_PROJECT_NEEDS_LICENSE, true },
            { settingT.BelvaliaNews, 0 },
            { settingT.ContactTypeSuffixOption, 0 },
            { settingT.DW_PORTAL_INFO_LINKS_READ_WRITE, false },
            { settingT.g_reminder_disabled, false },
            { settingT.large_icons, false },
            { settingT.newsOnStart, 0 },
            { settingT.noDualScreenOptimization, false },
            { settingT.portalContactDisplay, 1 },
            { settingT.portalPanelLeftKomprimiert, false },
            { settingT.portalPanelRight, 0 },
            { settingT.portal_floorFooter, 0 },
            { settingT.portal_floorFooterBackgroundColor, System.Drawing.Color.White.ToArgb() },
            { settingT.portal_floorFooterTextColor, System.Drawing.Color.Black.ToArgb() },
            { settingT.showReminderPortal, false },
        };

        #endregion Fields

        #region Constructor

        public cDwSetting(cWhDb db, string userName)
        {
            _db = db;
            _userName = userName;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Value 1 of the setting, of the setting's type (bool, int or string); set: stores the value.
        /// </summary>
        public object this[settingT setting]
        {
            get
            {
                object def = _defaults.TryGetValue(setting, out object d) ? d : "";
                object v = _db.dLookupSQL("SELECT vString FROM tSettings WHERE userName = ? AND setting = ?", keyParams(setting), DBNull.Value);
                if (v == DBNull.Value) return def;
                string s = (string)v;
                if (def is bool) return bool.TryParse(s, out bool b) ? b : Convert.ToDecimal(s, CultureInfo.InvariantCulture) != 0;
                if (def is int) return (int)Convert.ToDecimal(s, CultureInfo.InvariantCulture);
                return s;
            }
            set
            {
                object v = value is Enum ? Convert.ToInt32(value) : value;
                string s = Convert.ToString(v, CultureInfo.InvariantCulture);
                object i = (v is int || v is decimal || v is long || v is short) ? (object)(int)Convert.ToDecimal(v) : (v is bool bv ? (object)(bv ? 1 : 0) : DBNull.Value);
                write(setting, "vString = ?, vInt = ?", "vString, vInt",
                    new OleDbParameter("vString", OleDbType.VarWChar) { Value = (object)s ?? DBNull.Value },
                    new OleDbParameter("vInt", OleDbType.Integer) { Value = i });
            }
        }

        #endregion Properties

        #region Methods

        public bool Bool(settingT setting) => Convert.ToBoolean(this[setting]);

        public int Int(settingT setting) => Convert.ToInt32(this[setting], CultureInfo.InvariantCulture);

        public string s(settingT setting) => Convert.ToString(this[setting], CultureInfo.InvariantCulture) ?? "";

        public System.Drawing.Color Color(settingT setting) => System.Drawing.Color.FromArgb(Int(setting));

        /// <summary>Value 2 of the setting (vString2), or defaultValue when unset.</summary>
        public string getValue2(settingT setting, string defaultValue)
        {
            object v = _db.dLookupSQL("SELECT vString2 FROM tSettings WHERE userName = ? AND setting = ?", keyParams(setting), DBNull.Value);
            return v == DBNull.Value ? defaultValue : (string)v;
        }

        /// <summary>Value 2 of the setting (vString2), or "" when unset.</summary>
        public string getValue2(settingT setting) => getValue2(setting, "");

        /// <summary>Stores both values of the setting.</summary>
        public void setValue1and2(settingT setting, string value1, string value2)
        {
            write(setting, "vString = ?, vString2 = ?", "vString, vString2",
                new OleDbParameter("vString", OleDbType.VarWChar) { Value = (object)value1 ?? DBNull.Value },
                new OleDbParameter("vString2", OleDbType.VarWChar) { Value = (object)value2 ?? DBNull.Value });
        }

        private OleDbParameter[] keyParams(settingT setting)
        {
            return new[] {
                new OleDbParameter("userName", OleDbType.VarWChar, 50) { Value = _userName },
                new OleDbParameter("setting", OleDbType.Integer) { Value = (int)setting } };
        }

        /// <summary>Updates the user's row of the setting, or inserts it.</summary>
        private void write(settingT setting, string assignments, string columns, params OleDbParameter[] values)
        {
            var pars = new List<OleDbParameter>(values);
            pars.AddRange(keyParams(setting));
            if (_db.execute("UPDATE tSettings SET " + assignments + " WHERE userName = ? AND setting = ?", pars.ToArray()) == 0)
                _db.execute("INSERT INTO tSettings (" + columns + ", userName, setting) VALUES (?, ?, ?, ?)", pars.ToArray());
        }

        #endregion Methods
    }
}
