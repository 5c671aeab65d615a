using System;
using System.Data.OleDb;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// Replacement of attribute placeholders in texts: &lt;$DWA_code&gt; stands for the value of the
    /// general attribute (tDwAttribute) whose type has that code.
    /// </summary>
    public static partial class cAttribText
    {
        private static readonly Regex _dwa = new Regex(@"<\$DWA_([^>]+)>");

        /// <summary>
        /// The text with each &lt;$DWA_code&gt; replaced by its attribute's value (a number in the current
        /// culture's format); a placeholder without a value stays as it is. With rowToText a date value is
        /// written with its time.
        /// </summary>
        public static string replaceAttribs(this string s, bool rowToText = false, bool quoteValues = false)
        {
            if (string.IsNullOrEmpty(s) || dw.whDb == null) return s;
            return _dwa.Replace(s, m =>
            {
                object v = DBNull.Value;
                using (OleDbCommand cmd = dw.whDb.newCommand(
                    "SELECT tDwAttributeType.dataType, tDwAttribute.vString, tDwAttribute.vInt, tDwAttribute.vReal, tDwAttribute.vDateTime " +
                    "FROM tDwAttribute INNER JOIN tDwAttributeType ON tDwAttribute.attrId = tDwAttributeType.id WHERE tDwAttributeType.code = ?",
                    new[] { new OleDbParameter("code", OleDbType.VarWChar, 50) { Value = m.Groups[1].Value } }))
                using (OleDbDataReader rdr = cmd.ExecuteReader())
                {
                    // the value column of the type's data type: 0 text, 1 integer, 2 real, 3 date
                    if (rdr.Read()) v = rdr.GetValue(1 + Convert.ToInt32(rdr.GetValue(0)));
                }
                if (v == DBNull.Value) return m.Value;
                string text = v is DateTime d ? (rowToText ? d.ToString(CultureInfo.CurrentCulture) : d.ToShortDateString())
                    : Convert.ToString(v, CultureInfo.CurrentCulture);
                return quoteValues ? "'" + text.Replace("'", "''") + "'" : text;
            });
        }
    }
}
