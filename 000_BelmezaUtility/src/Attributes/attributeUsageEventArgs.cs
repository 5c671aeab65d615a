using System;
using Belmeza.Utility.Excel;

namespace Belmeza.Utility.Attributes
{
    /// <summary>
    /// Asks the caller of the attribute administration for the query that lists where attributes
    /// are used: the caller sets query (and the export id of the result).
    /// </summary>
    public class attributeUsageEventArgs : EventArgs
    {
        #region Enums

        public enum commandT { query }

        public enum queryLevelT { attribute, value }

        #endregion Enums

        #region Constructor

        public attributeUsageEventArgs(commandT command, string whereCond, queryLevelT queryLevel)
        {
            this.command = command;
            this.whereCond = whereCond;
            this.queryLevel = queryLevel;
        }

        #endregion Constructor

        #region Properties

        /// <summary>What the administration asks for.</summary>
        public commandT command { get; }

        /// <summary>The condition of the attributes asked about; {0} stands for the table.</summary>
        public string whereCond { get; }

        /// <summary>Whether attribute types or attribute values are asked about.</summary>
        public queryLevelT queryLevel { get; }

        /// <summary>The query the caller sets.</summary>
        public string query { get; set; }

        /// <summary>The export id of the query's result.</summary>
        public exportT excelId { get; set; }

        #endregion Properties
    }
}
