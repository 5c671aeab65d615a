/*
 * Defines an in-memory typed DataSet of eight process manual tables. Each table is a cTypedTable
 * subclass built from alternating column names and types, with id as its key, and each has a
 * cTypedRow subclass whose properties read and write columns by name. The DataSet constructor adds
 * every table and then one relation from attribute types to attributes, so an attribute row can
 * reach its type. The find methods scan rows in order and skip deleted ones. A caller can use them
 * to check for an existing folder, step, status, type, attribute or program before it creates one
 * with the matching New…Row and Add…Row pair.
 */
using System;
using System.Data;
using System.Linq;
using Belmeza.Utility.Basics;

namespace Belmeza.Main.Help
{
    /// <summary>
    /// Typed DataSet of the process manual tables the tutorial update writes: folders, steps,
    /// status, types, attributes and the portal programs of a step.
    /// </summary>
    public class SchemaTutorialProcessManual : DataSet
    {
        #region constructor

        public SchemaTutorialProcessManual()
        {
            DataSetName = "SchemaTutorialProcessManual";
            Tables.Add(new tPMFolderDataTable());
            Tables.Add(new tPMDataTable());
            Tables.Add(new tPMStatusDataTable());
            Tables.Add(new tPMTypeDataTable());
            Tables.Add(new tPMAttributeCategoryDataTable());
            Tables.Add(new tPMAttributeTypeDataTable());
            Tables.Add(new tPMAttributeDataTable());
            Tables.Add(new tPortalProgramDataTable());
            // The last argument, false, creates no foreign key constraint, so an attribute row may
            // hold an attrId with no matching type row. This relation must come after the tables
            // are added, because its columns are reached through the tPMAttributeType and
            // tPMAttribute properties, which find the tables by name and give null for a table not
            // yet added.
            Relations.Add("tPMAttributeType_tPMAttribute", tPMAttributeType.Columns["id"], tPMAttribute.Columns["attrId"], false);
        }

        #endregion

        #region tables

        /// <summary>
        /// Each accessor looks its table up by name and casts it. The name must match the one the
        /// table passes to its base constructor, or the lookup yields null.
        /// </summary>
        public tPMFolderDataTable tPMFolder => (tPMFolderDataTable)Tables["tPMFolder"];
        public tPMDataTable tPM => (tPMDataTable)Tables["tPM"];
        public tPMStatusDataTable tPMStatus => (tPMStatusDataTable)Tables["tPMStatus"];
        public tPMTypeDataTable tPMType => (tPMTypeDataTable)Tables["tPMType"];
        public tPMAttributeCategoryDataTable tPMAttributeCategory => (tPMAttributeCategoryDataTable)Tables["tPMAttributeCategory"];
        public tPMAttributeTypeDataTable tPMAttributeType => (tPMAttributeTypeDataTable)Tables["tPMAttributeType"];
        public tPMAttributeDataTable tPMAttribute => (tPMAttributeDataTable)Tables["tPMAttribute"];
        public tPortalProgramDataTable tPortalProgram => (tPortalProgramDataTable)Tables["tPortalProgram"];

        /// <summary>
        /// Folders form a tree through parentId, and a null parentId marks a root.
        /// findByParentIdAndName uses -1 as the root marker: -1 matches only rows whose parentId is
        /// null, while 7 matches only rows with a non-null parentId of 7. IsNull is tested before
        /// parentId is read, so a null is never read as an int.
        /// </summary>
        public class tPMFolderDataTable : cTypedTable<tPMFolderRow>
        {
            public tPMFolderDataTable() : base("tPMFolder", b => new tPMFolderRow(b),
                "id", typeof(int), "objectType", typeof(int), "name", typeof(string), "parentId", typeof(int), "sequence", typeof(int))
            {
                // Only id is declared as key, so name and parentId together are not unique, and
                // findByParentIdAndName returns the first match in row order.
                setKey("id", true);
            }

            /// <summary>
            /// A new row stays detached until AddtPMFolderRow adds it, so the find methods do not
            /// see it before then.
            /// </summary>
            public tPMFolderRow NewtPMFolderRow() => (tPMFolderRow)NewRow();
            public void AddtPMFolderRow(tPMFolderRow row) => Rows.Add(row);

            /// <summary>The folder of that name under parentId; -1 = a root folder (parentId NULL).</summary>
            public tPMFolderRow findByParentIdAndName(int parentId, string name) =>
                this.FirstOrDefault(r => r.RowState != DataRowState.Deleted && r.name == name
                                         && (parentId == -1 ? r.IsNull("parentId") : !r.IsNull("parentId") && r.parentId == parentId));
        }

        /// <summary>
        /// parentId is exposed as a plain int, so a root folder's null has to be found with
        /// IsNull("parentId"), as findByParentIdAndName does.
        /// </summary>
        public class tPMFolderRow : cTypedRow
        {
            /// <summary>
            /// Internal, so code outside this assembly obtains rows only through NewtPMFolderRow.
            /// </summary>
            internal tPMFolderRow(DataRowBuilder builder) : base(builder) { }

            public int id => get<int>("id");
            public int objectType { get => get<int>("objectType"); set => set("objectType", value); }
            public string name { get => str("name"); set => set("name", value); }
            public int parentId { get => get<int>("parentId"); set => set("parentId", value); }
        }

        public class tPMDataTable : cTypedTable<tPMRow>
        {
            public tPMDataTable() : base("tPM", b => new tPMRow(b),
                "id", typeof(int), "objectType", typeof(int), "code", typeof(string), "name", typeof(string),
                "nameLong", typeof(string), "description", typeof(string), "folderId", typeof(int), "sequence", typeof(int),
                "statusId", typeof(int), "pmTypeId", typeof(int), "changedBy", typeof(string), "changedOn", typeof(DateTime))
            {
                setKey("id", true);
            }

            /// <summary>
            /// These column accessors serve code that reads or writes these columns directly on a
            /// row, since tPMRow itself wraps only id, objectType, code, name and folderId.
            /// </summary>
            public DataColumn nameColumn => Columns["name"];
            public DataColumn nameLongColumn => Columns["nameLong"];
            public DataColumn descriptionColumn => Columns["description"];
            public DataColumn folderIdColumn => Columns["folderId"];
            public DataColumn sequenceColumn => Columns["sequence"];
            public DataColumn statusIdColumn => Columns["statusId"];
            public DataColumn pmTypeIdColumn => Columns["pmTypeId"];

            public tPMRow NewtPMRow() => (tPMRow)NewRow();
            public void AddtPMRow(tPMRow row) => Rows.Add(row);
            /// <summary>
            /// Scans in row order and returns the first non-deleted row with that code, or null.
            /// The RowState test runs first and &amp;&amp; short-circuits, so the fields of deleted
            /// rows are never read. Example: with row A (code "X", deleted) and row B (code "X"),
            /// findByCode("X") returns B.
            /// </summary>
            public tPMRow findByCode(string code) => this.FirstOrDefault(r => r.RowState != DataRowState.Deleted && r.code == code);
        }

        public class tPMRow : cTypedRow
        {
            internal tPMRow(DataRowBuilder builder) : base(builder) { }

            public int id => get<int>("id");
            public int objectType { get => get<int>("objectType"); set => set("objectType", value); }
            public string code { get => str("code"); set => set("code", value); }
            public string name { get => str("name"); set => set("name", value); }
            public int folderId { get => get<int>("folderId"); set => set("folderId", value); }
        }

        /// <summary>
        /// Status rows carry sequence and color next to the discontinued and released flags, and
        /// the row class wraps every column.
        /// </summary>
        public class tPMStatusDataTable : cTypedTable<tPMStatusRow>
        {
            public tPMStatusDataTable() : base("tPMStatus", b => new tPMStatusRow(b),
                "id", typeof(int), "code", typeof(string), "name", typeof(string), "description", typeof(string),
                "sequence", typeof(int), "color", typeof(int), "discontinued", typeof(bool), "released", typeof(bool))
            {
                setKey("id", true);
            }

            public tPMStatusRow NewtPMStatusRow() => (tPMStatusRow)NewRow();
            public void AddtPMStatusRow(tPMStatusRow row) => Rows.Add(row);
            /// <summary>
            /// Same scan as tPMDataTable.findByCode: the first row in order that is not deleted, or
            /// null.
            /// </summary>
            public tPMStatusRow findByCode(string code) => this.FirstOrDefault(r => r.RowState != DataRowState.Deleted && r.code == code);
        }

        public class tPMStatusRow : cTypedRow
        {
            internal tPMStatusRow(DataRowBuilder builder) : base(builder) { }

            public int id => get<int>("id");
            public string code { get => str("code"); set => set("code", value); }
            public string name { get => str("name"); set => set("name", value); }
            public string description { get => str("description"); set => set("description", value); }
            public int sequence { get => get<int>("sequence"); set => set("sequence", value); }
            public int color { get => get<int>("color"); set => set("color", value); }
            public bool discontinued { get => get<bool>("discontinued"); set => set("discontinued", value); }
            public bool released { get => get<bool>("released"); set => set("released", value); }
        }

        public class tPMTypeDataTable : cTypedTable<tPMTypeRow>
        {
            public tPMTypeDataTable() : base("tPMType", b => new tPMTypeRow(b),
                "id", typeof(int), "code", typeof(string), "name", typeof(string), "description", typeof(string),
                "sequence", typeof(int), "color", typeof(int))
            {
                setKey("id", true);
            }

            public tPMTypeRow NewtPMTypeRow() => (tPMTypeRow)NewRow();
            public void AddtPMTypeRow(tPMTypeRow row) => Rows.Add(row);
            public tPMTypeRow findByCode(string code) => this.FirstOrDefault(r => r.RowState != DataRowState.Deleted && r.code == code);
        }

        public class tPMTypeRow : cTypedRow
        {
            internal tPMTypeRow(DataRowBuilder builder) : base(builder) { }

            public int id => get<int>("id");
            public string code { get => str("code"); set => set("code", value); }
            public string name { get => str("name"); set => set("name", value); }
            public string description { get => str("description"); set => set("description", value); }
            public int sequence { get => get<int>("sequence"); set => set("sequence", value); }
            public int color { get => get<int>("color"); set => set("color", value); }
        }

        public class tPMAttributeCategoryDataTable : cTypedTable<tPMAttributeCategoryRow>
        {
            public tPMAttributeCategoryDataTable() : base("tPMAttributeCategory", b => new tPMAttributeCategoryRow(b),
                "id", typeof(int), "code", typeof(string), "name", typeof(string))
            {
                setKey("id", true);
            }

            public tPMAttributeCategoryRow NewtPMAttributeCategoryRow() => (tPMAttributeCategoryRow)NewRow();
            public void AddtPMAttributeCategoryRow(tPMAttributeCategoryRow row) => Rows.Add(row);
            public tPMAttributeCategoryRow findByCode(string code) => this.FirstOrDefault(r => r.RowState != DataRowState.Deleted && r.code == code);
        }

        public class tPMAttributeCategoryRow : cTypedRow
        {
            internal tPMAttributeCategoryRow(DataRowBuilder builder) : base(builder) { }

            public int id => get<int>("id");
            public string code { get => str("code"); set => set("code", value); }
            public string name { get => str("name"); set => set("name", value); }
        }

        /// <summary>
        /// Attribute types are grouped by categoryId, and a code is looked up within one category,
        /// so the same code may appear under several categories.
        /// </summary>
        public class tPMAttributeTypeDataTable : cTypedTable<tPMAttributeTypeRow>
        {
            public tPMAttributeTypeDataTable() : base("tPMAttributeType", b => new tPMAttributeTypeRow(b),
                "id", typeof(int), "code", typeof(string), "name", typeof(string), "description", typeof(string),
                "dataType", typeof(int), "categoryId", typeof(int))
            {
                setKey("id", true);
            }

            public DataColumn codeColumn => Columns["code"];

            public tPMAttributeTypeRow NewtPMAttributeTypeRow() => (tPMAttributeTypeRow)NewRow();
            public void AddtPMAttributeTypeRow(tPMAttributeTypeRow row) => Rows.Add(row);
            /// <summary>
            /// Rows with a null categoryId never match, because IsNull is tested before categoryId
            /// is read. Example: findByCategoryAndCode(2, "len") skips a "len" row with no category
            /// and a "len" row in category 3, and returns the first non-deleted "len" row in
            /// category 2.
            /// </summary>
            public tPMAttributeTypeRow findByCategoryAndCode(int categoryId, string code) =>
                this.FirstOrDefault(r => r.RowState != DataRowState.Deleted && r.code == code && !r.IsNull("categoryId") && r.categoryId == categoryId);
        }

        public class tPMAttributeTypeRow : cTypedRow
        {
            internal tPMAttributeTypeRow(DataRowBuilder builder) : base(builder) { }

            public int id => get<int>("id");
            public string code { get => str("code"); set => set("code", value); }
            public string name { get => str("name"); set => set("name", value); }
            public string description { get => str("description"); set => set("description", value); }
            public int dataType { get => get<int>("dataType"); set => set("dataType", value); }
            public int categoryId { get => get<int>("categoryId"); set => set("categoryId", value); }
        }

        /// <summary>
        /// Each row pairs pmId with attrId and has four typed value columns plus a description.
        /// </summary>
        public class tPMAttributeDataTable : cTypedTable<tPMAttributeRow>
        {
            public tPMAttributeDataTable() : base("tPMAttribute", b => new tPMAttributeRow(b),
                "id", typeof(int), "pmId", typeof(int), "attrId", typeof(int), "vInt", typeof(int), "vReal", typeof(double),
                "vString", typeof(string), "vDateTime", typeof(DateTime), "description", typeof(string))
            {
                setKey("id", true);
            }

            public DataColumn vIntColumn => Columns["vInt"];
            public DataColumn vRealColumn => Columns["vReal"];
            public DataColumn vStringColumn => Columns["vString"];
            public DataColumn vDateTimeColumn => Columns["vDateTime"];
            public DataColumn descriptionColumn => Columns["description"];

            public tPMAttributeRow NewtPMAttributeRow() => (tPMAttributeRow)NewRow();
            public void AddtPMAttributeRow(tPMAttributeRow row) => Rows.Add(row);
            /// <summary>
            /// Returns the first non-deleted row for that step and attribute type, or null, so a
            /// caller can update an existing value instead of adding a second row. The key is only
            /// id, so the pair itself is not held unique.
            /// </summary>
            public tPMAttributeRow findByPmIdAndAttrId(int pmId, int attrId) =>
                this.FirstOrDefault(r => r.RowState != DataRowState.Deleted && r.pmId == pmId && r.attrId == attrId);
        }

        public class tPMAttributeRow : cTypedRow
        {
            internal tPMAttributeRow(DataRowBuilder builder) : base(builder) { }

            public int pmId { get => get<int>("pmId"); set => set("pmId", value); }
            public int attrId { get => get<int>("attrId"); set => set("attrId", value); }
            /// <summary>
            /// Follows the relation from the DataSet constructor, from attrId to
            /// tPMAttributeType.id. It gives null when no type row has that id, since the relation
            /// has no constraint.
            /// </summary>
            public tPMAttributeTypeRow tPMAttributeTypeRow => (tPMAttributeTypeRow)GetParentRow("tPMAttributeType_tPMAttribute");
        }

        /// <summary>
        /// Portal programs are tied to a step through pmId.
        /// </summary>
        public class tPortalProgramDataTable : cTypedTable<tPortalProgramRow>
        {
            public tPortalProgramDataTable() : base("tPortalProgram", b => new tPortalProgramRow(b),
                "id", typeof(int), "name", typeof(string), "description", typeof(string), "sequence", typeof(int),
                "toolTip", typeof(string), "commandLine", typeof(string), "applicationId", typeof(int), "active", typeof(bool),
                "programType", typeof(int), "pmId", typeof(int), "projectActivationRequired", typeof(bool))
            {
                setKey("id", true);
            }

            public DataColumn descriptionColumn => Columns["description"];
            public DataColumn sequenceColumn => Columns["sequence"];
            public DataColumn toolTipColumn => Columns["toolTip"];
            public DataColumn commandLineColumn => Columns["commandLine"];
            public DataColumn applicationIdColumn => Columns["applicationId"];
            public DataColumn activeColumn => Columns["active"];
            public DataColumn programTypeColumn => Columns["programType"];
            public DataColumn projectActivationRequiredColumn => Columns["projectActivationRequired"];

            public tPortalProgramRow NewtPortalProgramRow() => (tPortalProgramRow)NewRow();
            public void AddtPortalProgramRow(tPortalProgramRow row) => Rows.Add(row);
            /// <summary>
            /// Rows.Remove takes the row out of the table rather than marking it Deleted, so no
            /// deleted row remains and the removal appears in no later GetChanges.
            /// </summary>
            public void RemovetPortalProgramRow(tPortalProgramRow row) => Rows.Remove(row);
            /// <summary>
            /// Returns the first non-deleted program with that name, or null; names are not held
            /// unique.
            /// </summary>
            public tPortalProgramRow findByName(string name) => this.FirstOrDefault(r => r.RowState != DataRowState.Deleted && r.name == name);
        }

        public class tPortalProgramRow : cTypedRow
        {
            internal tPortalProgramRow(DataRowBuilder builder) : base(builder) { }

            public string name { get => str("name"); set => set("name", value); }
            public int pmId { get => get<int>("pmId"); set => set("pmId", value); }
            public bool active { get => get<bool>("active"); set => set("active", value); }
        }

        #endregion
    }
}
