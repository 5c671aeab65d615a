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

        /// <summary>Imports rows from a file the user picks into the table.</summary>
        public ITranslationExchange import(DataTable table, object options)
        {
            throw new NotImplementedException("issue 5");
        }

        /// <summary>Exports the rows to a file the user picks.</summary>
        public void export(DataRow[] rows, object options)
        {
            throw new NotImplementedException("issue 5");
        }

        /// <summary>Checks and cleans up the SQL column of the imported rows; false refuses them.</summary>
        public bool cleanupSqlColumns(IWin32Window owner, cleanupColumnInfo column)
        {
            throw new NotImplementedException("issue 5");
        }

        public void Dispose()
        {
            CheckImportRights = null;
        }

        #endregion Methods
    }
}
