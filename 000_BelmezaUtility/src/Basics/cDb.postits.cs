using System.Data;

namespace Belmeza.Utility.Basics
{
    public static partial class cDb
    {
        /// <summary>Sets the text, or DBNull for null or "".</summary>
        public static void setStringValue(DataRow row, DataColumn col, string value)
        {
            setStringValue(row, col, value, true, false);
        }
    }
}
