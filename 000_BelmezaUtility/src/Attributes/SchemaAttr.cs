/*
 * Declares the typed DataSet for attribute categories, types and values, with each table keyed on
 * an int id column. The constructor builds the three tables once, adds them to Tables and keeps a
 * typed reference to each in a get-only property. Each table class keeps its declared columns in
 * properties, so callers reach values by DataColumn rather than by name string. Any other columns
 * come only from the queries that fill the tables.
 */
using System;
using System.Data;

namespace Belmeza.Utility.Attributes
{
    /// <summary>
    /// Typed DataSet of the attribute framework: categories, types and values of one attribute level.
    /// Columns not declared here come with the queries (SELECT *).
    /// </summary>
    public partial class SchemaAttr : DataSet
    {
        #region Tables

        public tAttributeCategoryDataTable tAttributeCategory { get; }
        public tAttributeTypeDataTable tAttributeType { get; }
        public tAttributeDataTable tAttribute { get; }

        #endregion Tables

        #region Constructor

        public SchemaAttr()
        {
            DataSetName = "SchemaAttr";
            // Each table is created and stored in its property in the same expression that adds
            // it, so the property and the Tables entry are one instance.
            Tables.Add(tAttributeCategory = new tAttributeCategoryDataTable());
            Tables.Add(tAttributeType = new tAttributeTypeDataTable());
            Tables.Add(tAttribute = new tAttributeDataTable());
        }

        #endregion Constructor

        #region Table classes

        public class tAttributeCategoryDataTable : DataTable
        {
            public DataColumn idColumn { get; }
            public DataColumn nameColumn { get; }
            public DataColumn sequenceColumn { get; }

            public tAttributeCategoryDataTable() : base("tAttributeCategory")
            {
                idColumn = Columns.Add("id", typeof(int));
                nameColumn = Columns.Add("name", typeof(string));
                sequenceColumn = Columns.Add("sequence", typeof(int));
                // The id key lets rows be found and matched by id, and it keeps two rows with one
                // id out of the table.
                PrimaryKey = new[] { idColumn };
            }
        }

        public class tAttributeTypeDataTable : DataTable
        {
            public DataColumn idColumn { get; }
            public DataColumn categoryIdColumn { get; }
            public DataColumn codeColumn { get; }
            public DataColumn nameColumn { get; }
            public DataColumn dataTypeColumn { get; }
            public DataColumn sequenceColumn { get; }

            public tAttributeTypeDataTable() : base("tAttributeType")
            {
                idColumn = Columns.Add("id", typeof(int));
                categoryIdColumn = Columns.Add("categoryId", typeof(int));
                codeColumn = Columns.Add("code", typeof(string));
                nameColumn = Columns.Add("name", typeof(string));
                // An int code that tells which value column holds this type's value.
                dataTypeColumn = Columns.Add("dataType", typeof(int));
                sequenceColumn = Columns.Add("sequence", typeof(int));
                PrimaryKey = new[] { idColumn };
            }
        }

        /// <summary>The values; id is made locally (the summary queries return none) and attrId may repeat.</summary>
        public class tAttributeDataTable : DataTable
        {
            public DataColumn idColumn { get; }
            public DataColumn attrIdColumn { get; }
            public DataColumn vRealColumn { get; }

            public tAttributeDataTable() : base("tAttribute")
            {
                idColumn = Columns.Add("id", typeof(int));
                // Ids count down from -1 (-1, -2, -3 and so on), so rows from queries that return
                // no id still get a unique key, even when several rows share one attrId.
                idColumn.AutoIncrement = true;
                idColumn.AutoIncrementSeed = -1;
                idColumn.AutoIncrementStep = -1;
                // attrId points at tAttributeType.id, but no DataRelation or constraint here
                // enforces that link.
                attrIdColumn = Columns.Add("attrId", typeof(int));
                vRealColumn = Columns.Add("vReal", typeof(double));
                PrimaryKey = new[] { idColumn };
            }
        }

        #endregion Table classes
    }
}
