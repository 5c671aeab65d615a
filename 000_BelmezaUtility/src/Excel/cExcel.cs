using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Belmeza.Utility.Excel
{
    /// <summary>
    /// Exports data tables into a workbook file in the XML Spreadsheet 2003 format, one worksheet
    /// per added table.
    /// </summary>
    public partial class cExcel
    {
        #region variables

        private const string nsSpreadsheet = "urn:schemas-microsoft-com:office:spreadsheet";

        private readonly List<cExcelBaseTable> _baseTables = new List<cExcelBaseTable>();

        #endregion

        #region constructor

        /// <summary>
        /// Creates an export for the list identified by exportId.
        /// </summary>
        public cExcel(exportT exportId)
        {
            this.exportId = exportId;
        }

        #endregion

        #region properties

        /// <summary>the list this export belongs to</summary>
        public exportT exportId { get; }

        /// <summary>true: a save dialog asks for the file name before writing</summary>
        public bool setDialogShow { get; set; }

        /// <summary>the file written (the dialog's proposal when setDialogShow is set)</summary>
        public string xlFileName { get; set; }

        #endregion

        #region methods

        /// <summary>
        /// Adds a table written as worksheet sheetName; withHeader writes the column captions first.
        /// </summary>
        public cExcelBaseTable addBaseTable(string sheetName, DataTable table, bool withHeader)
        {
            cExcelBaseTable baseTable = new cExcelBaseTable(sheetName, table, withHeader);
            _baseTables.Add(baseTable);
            return baseTable;
        }

        /// <summary>
        /// Writes the workbook to xlFileName, after asking for the name when setDialogShow is set.
        /// Nothing is written when the user cancels the dialog. A template export goes to the word
        /// processor instead.
        /// </summary>
        /// <param name="owner">owner of the save dialog</param>
        /// <param name="exportParam">further export arguments; a table export takes none</param>
        public void export(IWin32Window owner, object exportParam)
        {
            if (exportTemplate(owner)) return;
            string fileName = xlFileName;
            if (setDialogShow)
            {
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    dlg.FileName = Path.GetFileName(xlFileName);
                    dlg.Filter = "Excel (*.xls)|*.xls|*.*|*.*";
                    if (dlg.ShowDialog(owner) != DialogResult.OK)
                        return;
                    fileName = dlg.FileName;
                }
            }
            writeWorkbook(Path.GetFullPath(fileName));
        }

        private void writeWorkbook(string fileName)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            using (XmlWriter xw = XmlWriter.Create(fileName, settings))
            {
                xw.WriteStartDocument();
                xw.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                xw.WriteStartElement("", "Workbook", nsSpreadsheet);
                xw.WriteAttributeString("xmlns", "ss", null, nsSpreadsheet);

                // one style for date cells, so Excel shows them as dates and not as numbers
                xw.WriteStartElement("", "Styles", nsSpreadsheet);
                xw.WriteStartElement("", "Style", nsSpreadsheet);
                xw.WriteAttributeString("ID", nsSpreadsheet, "sDate");
                xw.WriteStartElement("", "NumberFormat", nsSpreadsheet);
                xw.WriteAttributeString("Format", nsSpreadsheet, "General Date");
                xw.WriteEndElement();
                xw.WriteEndElement();
                xw.WriteEndElement();

                foreach (cExcelBaseTable baseTable in _baseTables)
                {
                    writeWorksheet(xw, baseTable);
                }

                xw.WriteEndElement();
                xw.WriteEndDocument();
            }
        }

        private static void writeWorksheet(XmlWriter xw, cExcelBaseTable baseTable)
        {
            xw.WriteStartElement("", "Worksheet", nsSpreadsheet);
            xw.WriteAttributeString("Name", nsSpreadsheet, baseTable.sheetName);
            xw.WriteStartElement("", "Table", nsSpreadsheet);

            if (baseTable.withHeader)
            {
                xw.WriteStartElement("", "Row", nsSpreadsheet);
                foreach (DataColumn col in baseTable.table.Columns)
                {
                    writeCell(xw, "String", col.Caption, null);
                }
                xw.WriteEndElement();
            }

            foreach (DataRow row in baseTable.table.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                    continue;

                xw.WriteStartElement("", "Row", nsSpreadsheet);
                foreach (DataColumn col in baseTable.table.Columns)
                {
                    object value = row[col];
                    if (value == null || value == DBNull.Value)
                    {
                        // an empty cell keeps the columns in place
                        xw.WriteStartElement("", "Cell", nsSpreadsheet);
                        xw.WriteEndElement();
                    }
                    else if (value is DateTime dt)
                    {
                        writeCell(xw, "DateTime", dt.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture), "sDate");
                    }
                    else if (value is bool b)
                    {
                        writeCell(xw, "Boolean", b ? "1" : "0", null);
                    }
                    else if (value is byte || value is short || value is int || value is long || value is float
                             || value is double || value is decimal)
                    {
                        writeCell(xw, "Number", Convert.ToString(value, CultureInfo.InvariantCulture), null);
                    }
                    else
                    {
                        writeCell(xw, "String", Convert.ToString(value, CultureInfo.CurrentCulture), null);
                    }
                }
                xw.WriteEndElement();
            }

            xw.WriteEndElement();
            xw.WriteEndElement();
        }

        private static void writeCell(XmlWriter xw, string type, string text, string styleId)
        {
            xw.WriteStartElement("", "Cell", nsSpreadsheet);
            if (styleId != null)
                xw.WriteAttributeString("StyleID", nsSpreadsheet, styleId);
            xw.WriteStartElement("", "Data", nsSpreadsheet);
            xw.WriteAttributeString("Type", nsSpreadsheet, type);
            xw.WriteString(text);
            xw.WriteEndElement();
            xw.WriteEndElement();
        }

        #endregion
    }
}
