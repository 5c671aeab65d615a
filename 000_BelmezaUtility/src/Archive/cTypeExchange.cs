using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Belmeza.Database;
using Belmeza.Utility.Basics;

namespace Belmeza.Utility.Archive
{
    /// <summary>
    /// Export and import of admin rows (with their translations) to and from a file.
    /// </summary>
    public class cTypeExchange : IDisposable
    {
        #region Fields

        private readonly cWhDb _db;
        private readonly localizationTextT _textType;
        private readonly string _defaultExtension;
        private readonly string _itemName;
        private DataTable _imported;

        #endregion Fields

        #region Constructor

        public cTypeExchange(cWhDb db, localizationTextT textType, string defaultExtension, string itemName, bool withAttributes)
        {
            _db = db;
            _textType = textType;
            _defaultExtension = defaultExtension;
            _itemName = itemName;
        }

        #endregion Constructor

        #region Events

        /// <summary>Raised before an import takes the rows over; Cancel refuses the import.</summary>
        public event CancelEventHandler CheckImportRights;

        #endregion Events

        #region Methods

        /// <summary>
        /// Imports the rows of a file the user picks into the table as new rows (the key columns
        /// and id are left to the database). The file holds no translations, so none are returned.
        /// </summary>
        public ITranslationExchange import(DataTable table, object options)
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = _itemName + "|*" + _defaultExtension })
            {
                if (dlg.ShowDialog() != DialogResult.OK) return null;
                _imported = new DataTable();
                _imported.ReadXml(dlg.FileName);
            }
            CancelEventArgs e = new CancelEventArgs();
            CheckImportRights?.Invoke(this, e);
            if (e.Cancel) return null;
            foreach (DataRow source in _imported.Rows)
            {
                DataRow row = table.NewRow();
                foreach (DataColumn col in _imported.Columns)
                {
                    if (table.Columns.Contains(col.ColumnName) && col.ColumnName != "id" && Array.IndexOf(table.PrimaryKey, table.Columns[col.ColumnName]) < 0)
                        row[col.ColumnName] = source[col];
                }
                table.Rows.Add(row);
            }
            return null;
        }

        /// <summary>Exports the rows to a file the user picks.</summary>
        public void export(DataRow[] rows, object options)
        {
            using (SaveFileDialog dlg = new SaveFileDialog { Filter = _itemName + "|*" + _defaultExtension, FileName = _itemName + _defaultExtension })
            {
                if (dlg.ShowDialog() != DialogResult.OK) return;
                DataTable table = rows[0].Table.Clone();
                foreach (DataRow row in rows) table.ImportRow(row);
                table.WriteXml(dlg.FileName, XmlWriteMode.WriteSchema);
            }
        }

        /// <summary>
        /// Trims the column's text in the imported rows; an empty text refuses the import (with a
        /// warning) unless the column allows it.
        /// </summary>
        public bool cleanupSqlColumns(IWin32Window owner, cleanupColumnInfo column)
        {
            foreach (DataRow row in _imported.Rows)
            {
                string text = row[column.columnName].ToString().Trim();
                if (text.Length == 0 && !column.allowEmpty)
                {
                    cDwMsg.warning(owner, "{0} is empty", column.columnName);
                    return false;
                }
                row[column.columnName] = text.Length == 0 ? DBNull.Value : (object)text;
            }
            return true;
        }

        public void Dispose()
        {
            CheckImportRights = null;
        }

        #endregion Methods
    }
}
