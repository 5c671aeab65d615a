using System;
using System.Data;

namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// The system columns of a row (changedBy, changedOn): writing them, and telling row-changed
    /// handlers that a change is only that stamp.
    /// </summary>
    public static class cSystemColumns
    {
        #region fields

        [ThreadStatic]
        private static DataRow _rowInMaintenance;

        #endregion

        #region methods

        /// <summary>
        /// Stamps the row's system columns (dw.timeStamp); while it runs, inMaintainSystemColumns of
        /// the row is true.
        /// </summary>
        public static void maintainSystemColumns(this DataRow row)
        {
            _rowInMaintenance = row;
            try
            {
                dw.timeStamp(row);
            }
            finally
            {
                _rowInMaintenance = null;
            }
        }

        /// <summary>
        /// True while the row's system columns are being written, so row-changed handlers can leave
        /// that change alone.
        /// </summary>
        public static bool inMaintainSystemColumns(this DataRow row)
        {
            return ReferenceEquals(_rowInMaintenance, row);
        }

        #endregion
    }
}
