using System.Data;

namespace Belmeza.Utility.Excel
{
    /// <summary>
    /// One data table of an Excel export, written as its own worksheet.
    /// </summary>
    public class cExcelBaseTable
    {
        #region constructor

        internal cExcelBaseTable(string sheetName, DataTable table, bool withHeader)
        {
            this.sheetName = sheetName;
            this.table = table;
            this.withHeader = withHeader;
        }

        #endregion

        #region properties

        /// <summary>name of the worksheet</summary>
        public string sheetName { get; }

        /// <summary>the rows written to the worksheet</summary>
        public DataTable table { get; }

        /// <summary>true: the first row holds the column captions</summary>
        public bool withHeader { get; }

        #endregion
    }
}
