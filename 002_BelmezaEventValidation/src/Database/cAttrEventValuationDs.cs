using System.Data;
using System.Data.OleDb;
using Belmeza.Database;
using Belmeza.Utility.Attributes;
using Belmeza.Utility.Basics;

namespace Belmeza.Event.Validation.Database
{
    class cAttrEventValuationDs : cAttrDs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="prjDb"></param>
        /// <param name="attrLevel">PrjLevel or ActivityLevel</param>
        internal cAttrEventValuationDs(cWhDb prjDb, attrLevelT attrLevel) : this(prjDb, attrLevel, null) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="prjDb"></param>
        /// <param name="attrLevel">PrjLevel or ActivityLevel</param>
        /// <param name="selectAttributeClause">SQL- Where-clause to align the Attributetable</param>
        internal cAttrEventValuationDs(cWhDb prjDb, attrLevelT attrLevel, string selectAttributeClause) : base(prjDb, attrLevel, selectAttributeClause) { }

        /// <summary>
        /// This function connects the translation tables and table-adapters
        /// of the project database.
        /// @remarks selectAttributeClause will NOT be considered here.
        /// </summary>
        protected override void fillBaseTables(string selectAttributeClause)
        {
            // Categories are ordered by sequence, then by name.
            string strCmd = string.Format("SELECT * FROM {0}AttributeCategory ORDER BY sequence, name", _tblNamePrefixCategory);
            _adpTCategory = ds.openTableSp(tAttributeCategory, strCmd, null).adp;

            strCmd = string.Format("SELECT * FROM {0}AttributeType", _tblNamePrefixType);
            _adpTType = ds.openTableSp(tAttributeType, strCmd, null).adp;

            // Runs after the category and type tables are loaded and before the attribute table is
            // opened.
            translateColumns(true, true);

            // Averages each attribute over the listed activity events and, separately, over the
            // listed group events, so one attrId can appear in two rows. AVG over no values gives
            // NULL, which COALESCE turns into 0. Example: values 2, 3 and 3 give 2.667.
            strCmd = "SELECT tActivityEventAttribute.attrId, COALESCE(ROUND( AVG(vReal), 3),0) As vReal " +
              "FROM tActivityEventAttribute WHERE tActivityEventAttribute.parentId IN (select id from dbo.tblFromList2(?)) " +
              "GROUP BY tActivityEventAttribute.attrId " +
              "UNION ALL " +
              "SELECT tActivityGroupEventAttribute.attrId, COALESCE(ROUND( AVG(vReal), 3),0) As vReal " +
              "FROM tActivityGroupEventAttribute WHERE tActivityGroupEventAttribute.parentId IN (select id from dbo.tblFromList2(?)) " +
              "GROUP BY tActivityGroupEventAttribute.attrId ";
            _adpTAttribute = ds.openTableSp(tAttribute, strCmd, null, "id", CommandType.Text, false, true).adp;
            // The query has its two ? markers at every level. OleDb binds them by position, so the
            // first parameter fills the activity-event list and the second fills the group-event list.
            _adpTAttribute.SelectCommand.Parameters.Add("parentIdListActivityEvent", OleDbType.VarChar);
            _adpTAttribute.SelectCommand.Parameters.Add("parentIdListActivityGroupEvent", OleDbType.VarChar);
        }
    }
}
