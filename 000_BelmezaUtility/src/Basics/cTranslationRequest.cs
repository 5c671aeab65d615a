using System.Data;

namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// One column to translate: the text sourceField of the objects of textType whose ids stand in
    /// idColumn goes, translated, into targetColumn.
    /// </summary>
    public partial class cTranslationRequest
    {
        #region constructor

        public cTranslationRequest(localizationTextT textType, string sourceField, DataTable table, string idColumnName, string targetColumnName)
            : this(textType, sourceField, table.Columns[idColumnName], table.Columns[targetColumnName])
        {
        }

        public cTranslationRequest(localizationTextT textType, string sourceField, DataColumn idColumn, DataColumn targetColumn)
        {
            this.textType = textType;
            this.sourceField = sourceField;
            this.idColumn = idColumn;
            this.targetColumn = targetColumn;
        }

        #endregion

        #region properties

        public localizationTextT textType { get; }

        /// <summary>which text of the object ("name", "toolTip", ...)</summary>
        public string sourceField { get; }

        public DataColumn idColumn { get; }

        public DataColumn targetColumn { get; }

        #endregion
    }
}
