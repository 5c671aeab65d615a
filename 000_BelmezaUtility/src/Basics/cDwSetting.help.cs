using System.Data.OleDb;
using System.Globalization;

namespace Belmeza.Utility.Basics
{
    public partial class cDwSetting
    {
        #region Methods

        /// <summary>Stores both values of the setting, value 1 a number.</summary>
        public void setValue1and2(settingT setting, int value1, string value2)
        {
            setValue1and2(setting, value1.ToString(CultureInfo.InvariantCulture), value2);
        }

        /// <summary>Stores value 2 of the setting (null clears it).</summary>
        public void setValue2(settingT setting, string value2)
        {
            write(setting, "vString2 = ?", "vString2",
                new OleDbParameter("vString2", OleDbType.VarWChar) { Value = (object)value2 ?? System.DBNull.Value });
        }

        #endregion Methods
    }
}
