/*
 * Builds an in-memory DataSet of six tables for event validation: the events, three caches of
 * parent objects that share one column layout, and two tables of attribute values that share
 * another. The generic table classes take a table name and a row factory, so one layout serves
 * several row types. The typed properties fetch each table again by the name given in the
 * constructor. Parent tables are keyed by id for lookup with FindByid, and the attribute tables
 * compute value from vReal and factor.
 */
using System;
using System.Data;
using Belmeza.Utility.Basics;

namespace Belmeza.Event.Validation.Database
{
    /// <summary>
    /// Typed DataSet of the event validation: the events of companies, their parents (project,
    /// contract, service) and the rated event attributes.
    /// </summary>
    public class SchemaEventValidation : DataSet
    {
        #region constructor

        public SchemaEventValidation()
        {
            DataSetName = "SchemaEventValidation";
            // Each name passed here must match the one its property below looks up; a mismatch
            // makes Tables[name] return null, so the property gives null instead of throwing.
            Tables.Add(new tActivityEventDataTable());
            // The lambda is the row factory that makes the generic table create the specific row
            // class, so rows of tService are tServiceRow even though the table class only knows
            // TRow.
            Tables.Add(new tParentDataTable<tServiceRow>("tService", b => new tServiceRow(b)));
            Tables.Add(new tParentDataTable<tContractRow>("tContract", b => new tContractRow(b)));
            Tables.Add(new tParentDataTable<tProjectRow>("tProject", b => new tProjectRow(b)));
            Tables.Add(new tAttributeValueDataTable<tActivityEventAttributeRow>("tActivityEventAttribute", b => new tActivityEventAttributeRow(b)));
            Tables.Add(new tAttributeValueDataTable<tActivityGroupEventAttributeRow>("tActivityGroupEventAttribute", b => new tActivityGroupEventAttributeRow(b)));
        }

        #endregion

        #region tables

        public tActivityEventDataTable tActivityEvent => (tActivityEventDataTable)Tables["tActivityEvent"];
        public tParentDataTable<tServiceRow> tService => (tParentDataTable<tServiceRow>)Tables["tService"];
        public tParentDataTable<tContractRow> tContract => (tParentDataTable<tContractRow>)Tables["tContract"];
        public tParentDataTable<tProjectRow> tProject => (tParentDataTable<tProjectRow>)Tables["tProject"];
        public tAttributeValueDataTable<tActivityEventAttributeRow> tActivityEventAttribute
            => (tAttributeValueDataTable<tActivityEventAttributeRow>)Tables["tActivityEventAttribute"];
        public tAttributeValueDataTable<tActivityGroupEventAttributeRow> tActivityGroupEventAttribute
            => (tAttributeValueDataTable<tActivityGroupEventAttributeRow>)Tables["tActivityGroupEventAttribute"];

        /// <summary>The events (sp_T_tActivityEventByCompanyId); activity and group events may share an id.</summary>
        public class tActivityEventDataTable : cTypedTable<tActivityEventRow>
        {
            /// <summary>
            /// The columns follow as alternating name and type arguments. No key is set on this
            /// table, so duplicate ids are accepted, unlike in the parent and attribute tables.
            /// </summary>
            public tActivityEventDataTable() : base("tActivityEvent", b => new tActivityEventRow(b),
                "id", typeof(int), "eventLevel", typeof(int), "eventType", typeof(int), "parentId", typeof(int),
                "parentObjectType", typeof(int), "parentObjectId", typeof(int), "parentObjectTypeName", typeof(string),
                "companyName", typeof(string), "eventDate", typeof(DateTime), "eventTypeName", typeof(string),
                "name", typeof(string), "parentName", typeof(string), "activityType", typeof(string),
                "lapsed", typeof(bool), "userRole", typeof(string), "agentName", typeof(string))
            {
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn parentObjectTypeNameColumn => Columns["parentObjectTypeName"];
            public DataColumn companyNameColumn => Columns["companyName"];
            public DataColumn eventDateColumn => Columns["eventDate"];
            public DataColumn eventTypeNameColumn => Columns["eventTypeName"];
            public DataColumn nameColumn => Columns["name"];
            public DataColumn parentNameColumn => Columns["parentName"];
            public DataColumn activityTypeColumn => Columns["activityType"];
            public DataColumn lapsedColumn => Columns["lapsed"];
            public DataColumn userRoleColumn => Columns["userRole"];
            public DataColumn agentNameColumn => Columns["agentName"];
        }

        public class tActivityEventRow : cTypedRow
        {
            internal tActivityEventRow(DataRowBuilder builder) : base(builder) { }

            public int id => get<int>("id");
            public int eventLevel => get<int>("eventLevel");
            public int eventType => get<int>("eventType");
            public int parentId => get<int>("parentId");
            public int parentObjectType => get<int>("parentObjectType");
            public int parentObjectId => get<int>("parentObjectId");
            /// <summary>
            /// parentObjectTypeName is the only column of this row with a setter.
            /// </summary>
            public string parentObjectTypeName { get => str("parentObjectTypeName"); set => set("parentObjectTypeName", value); }
            public string companyName => str("companyName");
            public string parentName => str("parentName");

            /// <summary>
            /// Check these before reading parentObjectType and parentObjectId; they are the only
            /// columns of this row with a null check.
            /// </summary>
            public bool IsparentObjectTypeNull() => IsNull("parentObjectType");
            public bool IsparentObjectIdNull() => IsNull("parentObjectId");
        }

        /// <summary>A cache of parents read one row at a time (SELECT id, code, name).</summary>
        public class tParentDataTable<TRow> : cTypedTable<TRow> where TRow : cTypedRow
        {
            public tParentDataTable(string tableName, Func<DataRowBuilder, TRow> newRow)
                : base(tableName, newRow, "id", typeof(int), "code", typeof(string), "name", typeof(string))
            {
                // FindByid needs a primary key over id, because Rows.Find throws when the table
                // has none.
                setKey("id", false);
            }

            /// <summary>
            /// Find gives null for an id that is not loaded yet, and the cast keeps it null, so a
            /// miss can be told apart from a hit. A row that is found was created by this table's
            /// factory, so the cast to TRow succeeds.
            /// </summary>
            public TRow FindByid(int id) => (TRow)Rows.Find(id);
        }

        public class tParentRow : cTypedRow
        {
            internal tParentRow(DataRowBuilder builder) : base(builder) { }

            public string code => str("code");
            public string name => str("name");

            public bool IscodeNull() => IsNull("code");
            public bool IsnameNull() => IsNull("name");
        }

        /// <summary>
        /// The three parent row classes add nothing to tParentRow; they only give each parent table
        /// its own row type.
        /// </summary>
        public class tServiceRow : tParentRow { internal tServiceRow(DataRowBuilder b) : base(b) { } }
        public class tContractRow : tParentRow { internal tContractRow(DataRowBuilder b) : base(b) { } }
        public class tProjectRow : tParentRow { internal tProjectRow(DataRowBuilder b) : base(b) { } }

        /// <summary>
        /// Rated attribute values of events with the company they count for; value is the value
        /// weighted by factor (1 until a weight is found).
        /// </summary>
        public class tAttributeValueDataTable<TRow> : cTypedTable<TRow> where TRow : cTypedRow
        {
            public tAttributeValueDataTable(string tableName, Func<DataRowBuilder, TRow> newRow)
                : base(tableName, newRow, "id", typeof(int), "attrCode", typeof(string), "vReal", typeof(double),
                    "companyId", typeof(int), "factor", typeof(double), "value", typeof(double))
            {
                Columns["factor"].DefaultValue = 1.0;
                // The DataTable computes value itself and updates it when vReal or factor changes;
                // for example, vReal 4 with factor 0.5 gives 2. A null vReal gives a null value.
                // Expression columns are read-only, which is why value has no setter in
                // tAttributeValueRow.
                Columns["value"].Expression = "vReal * factor";
                // The key is id alone, so a table holds at most one row per id; attrCode and
                // companyId are not part of it.
                setKey("id", false);
            }

            public DataColumn companyIdColumn => Columns["companyId"];
        }

        public class tAttributeValueRow : cTypedRow
        {
            internal tAttributeValueRow(DataRowBuilder builder) : base(builder) { }

            public string attrCode => str("attrCode");
            public int companyId => get<int>("companyId");
            /// <summary>
            /// Setting factor recalculates value through the expression column of the table.
            /// </summary>
            public double factor { get => get<double>("factor"); set => set("factor", value); }
            public double value => get<double>("value");
        }

        /// <summary>
        /// These two classes only let the activity attribute table and the group attribute table
        /// yield different row types; both read the same columns.
        /// </summary>
        public class tActivityEventAttributeRow : tAttributeValueRow { internal tActivityEventAttributeRow(DataRowBuilder b) : base(b) { } }
        public class tActivityGroupEventAttributeRow : tAttributeValueRow { internal tActivityGroupEventAttributeRow(DataRowBuilder b) : base(b) { } }

        #endregion
    }
}
