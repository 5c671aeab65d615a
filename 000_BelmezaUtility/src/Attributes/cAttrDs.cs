using System.Data;
using System.Data.OleDb;
using Belmeza.Database;
using Belmeza.Utility.Basics;

namespace Belmeza.Utility.Attributes
{
    /// <summary>
    /// The attributes of one level from the database: its categories, types and values, read from
    /// the tables {prefix}AttributeCategory, {prefix}AttributeType and {prefix}Attribute.
    /// </summary>
    public partial class cAttrDs : cAttrBaseDs
    {
        #region Fields

        protected cDataSetHelper ds;
        protected attrLevelT _attrLevel;
        protected string _tblNamePrefixCategory;
        protected string _tblNamePrefixType;
        protected OleDbDataAdapter _adpTCategory;
        protected OleDbDataAdapter _adpTType;
        protected OleDbDataAdapter _adpTAttribute;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Opens the attribute tables of the level; selectAttributeClause (a WHERE condition or null)
        /// limits the attribute types read.
        /// </summary>
        public cAttrDs(cWhDb db, attrLevelT attrLevel, string selectAttributeClause)
        {
            ds = new cDataSetHelper(db, this);
            _attrLevel = attrLevel;
            _tblNamePrefixCategory = _tblNamePrefixType = prefix(attrLevel);
            fillBaseTables(selectAttributeClause);
        }

        #endregion Constructor

        #region Methods

        /// <summary>The table name prefix of the level.</summary>
        protected static string prefix(attrLevelT attrLevel)
        {
            switch (attrLevel)
            {
                case attrLevelT.PROJECT: return "tProject";
                case attrLevelT.ActivityEventLevel:
                case attrLevelT.eventValidationEvent: return "tActivityEvent";
                default: return "tDw";
            }
        }

        /// <summary>
        /// Loads categories and types and opens the value table over the attributes of one parent
        /// (filled by <see cref="fillTable(string[])"/> with the parent id).
        /// </summary>
        protected virtual void fillBaseTables(string selectAttributeClause)
        {
            _adpTCategory = ds.openTableSp(tAttributeCategory, string.Format("SELECT * FROM {0}AttributeCategory ORDER BY sequence, name", _tblNamePrefixCategory), null).adp;
            _adpTType = ds.openTableSp(tAttributeType, string.Format("SELECT * FROM {0}AttributeType{1}", _tblNamePrefixType,
                string.IsNullOrEmpty(selectAttributeClause) ? "" : " WHERE " + selectAttributeClause), null).adp;
            translateColumns(true, true);
            _adpTAttribute = ds.openTableSp(tAttribute, string.Format("SELECT * FROM {0}Attribute WHERE parentId IN (SELECT id FROM dbo.tblFromList2(?))", _tblNamePrefixType),
                new[] { new OleDbParameter("parentId", OleDbType.VarChar) }, "id", CommandType.Text, false, true).adp;
        }

        /// <summary>Shows the names of the categories and of the types in the user's language.</summary>
        protected void translateColumns(bool category, bool type)
        {
            if (category) dw.dwLocalization().translateColumn(localizationTextT.AttributeCategory, tAttributeCategory.nameColumn);
            if (type) dw.dwLocalization().translateColumn(localizationTextT.AttributeType, tAttributeType.nameColumn);
        }

        /// <summary>
        /// Fills the values: the values are given to the value query's parameters in their order;
        /// the panels showing them list them again.
        /// </summary>
        public void fillTable(params string[] values)
        {
            OleDbParameterCollection pars = _adpTAttribute.SelectCommand.Parameters;
            for (int i = 0; i < values.Length; i++) pars[i].Value = values[i];
            ds.fillTable(tAttribute, true);
            onFilled();
        }

        #endregion Methods
    }
}
