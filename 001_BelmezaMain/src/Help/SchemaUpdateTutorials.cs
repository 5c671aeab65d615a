/*
 * Describes a tutorial list as four keyless tables: one row per entry in Daten, plus Links,
 * Attribute and Programme rows tied to an entry through parentId. The status and type of an entry
 * are flattened into Status_* and pmType_* columns, whose names mirror the columns of tPMStatus
 * and tPMType. Attribute rows name their type and category by code and name rather than by id.
 * Three relations without constraints let an entry row fetch its children, and every row property
 * here only reads.
 */
using System;
using System.Data;
using Belmeza.Utility.Basics;

namespace Belmeza.Main.Help
{
    /// <summary>
    /// Typed DataSet of the tutorial/template/news lists (DataSet XML): the entries (Daten), their
    /// files and links (Links), attributes (Attribute) and portal programs (Programme).
    /// </summary>
    public class SchemaUpdateTutorials : DataSet
    {
        #region constructor

        public SchemaUpdateTutorials()
        {
            DataSetName = "SchemaUpdateTutorials";
            Tables.Add(new DatenDataTable());
            Tables.Add(new LinksDataTable());
            Tables.Add(new AttributeDataTable());
            Tables.Add(new ProgrammeDataTable());
            // The relations are added only after all tables exist, because the column accessors
            // find their tables by name. With createConstraints false, Daten gets no unique
            // constraint on id, and a child may name a parentId that has no entry. If two entries
            // share id 4, GetLinksRows on either returns every Links row with parentId 4.
            Relations.Add("Daten_Links", Daten.idColumn, Links.parentIdColumn, false);
            Relations.Add("Daten_Attribute", Daten.idColumn, Attribute.parentIdColumn, false);
            Relations.Add("Daten_Programme", Daten.idColumn, Programme.parentIdColumn, false);
        }

        #endregion

        #region tables

        public DatenDataTable Daten => (DatenDataTable)Tables["Daten"];
        public LinksDataTable Links => (LinksDataTable)Tables["Links"];
        public AttributeDataTable Attribute => (AttributeDataTable)Tables["Attribute"];
        public ProgrammeDataTable Programme => (ProgrammeDataTable)Tables["Programme"];

        /// <summary>
        /// There is no setKey call here, unlike the process manual tables, so id is neither a key
        /// nor unique in this table.
        /// </summary>
        public class DatenDataTable : cTypedTable<DatenRow>
        {
            public DatenDataTable() : base("Daten", b => new DatenRow(b),
                "id", typeof(int), "code", typeof(string), "name", typeof(string), "nameLong", typeof(string),
                "description", typeof(string), "sequence", typeof(int), "fullPath", typeof(string),
                "Status_code", typeof(string), "Status_name", typeof(string), "Status_description", typeof(string),
                "Status_sequence", typeof(int), "Status_color", typeof(int),
                "Status_discontinued", typeof(bool), "Status_released", typeof(bool),
                "pmType_code", typeof(string), "pmType_name", typeof(string), "pmType_description", typeof(string),
                "pmType_sequence", typeof(int), "pmType_color", typeof(int))
            { }

            /// <summary>
            /// idColumn is the parent column of all three relations.
            /// </summary>
            public DataColumn idColumn => Columns["id"];
            public DataColumn codeColumn => Columns["code"];
            public DataColumn nameColumn => Columns["name"];
            public DataColumn nameLongColumn => Columns["nameLong"];
            public DataColumn descriptionColumn => Columns["description"];
            public DataColumn sequenceColumn => Columns["sequence"];
        }

        /// <summary>
        /// The Is…Null methods let a caller tell a missing value from a stored one before reading
        /// it. This matters most for the int and bool columns, which have no null of their own.
        /// </summary>
        public class DatenRow : cTypedRow
        {
            internal DatenRow(DataRowBuilder builder) : base(builder) { }

            public int id => get<int>("id");
            /// <summary>
            /// code, fullPath, Status_code and pmType_code are read through strEmpty, while the
            /// other text columns use str.
            /// </summary>
            public string code => strEmpty("code");
            public string name => str("name");
            public string fullPath => strEmpty("fullPath");
            public string Status_code => strEmpty("Status_code");
            public string Status_name => str("Status_name");
            public string Status_description => str("Status_description");
            public int Status_sequence => get<int>("Status_sequence");
            public int Status_color => get<int>("Status_color");
            public bool Status_discontinued => get<bool>("Status_discontinued");
            public bool Status_released => get<bool>("Status_released");
            public string pmType_code => strEmpty("pmType_code");
            public string pmType_name => str("pmType_name");
            public string pmType_description => str("pmType_description");
            public int pmType_sequence => get<int>("pmType_sequence");
            public int pmType_color => get<int>("pmType_color");

            public bool IscodeNull() => IsNull("code");
            public bool IsnameNull() => IsNull("name");
            public bool IsStatus_codeNull() => IsNull("Status_code");
            public bool IsStatus_nameNull() => IsNull("Status_name");
            public bool IsStatus_descriptionNull() => IsNull("Status_description");
            public bool IsStatus_sequenceNull() => IsNull("Status_sequence");
            public bool IsStatus_colorNull() => IsNull("Status_color");
            public bool IsStatus_discontinuedNull() => IsNull("Status_discontinued");
            public bool IsStatus_releasedNull() => IsNull("Status_released");
            public bool IspmType_codeNull() => IsNull("pmType_code");
            public bool IspmType_nameNull() => IsNull("pmType_name");
            public bool IspmType_descriptionNull() => IsNull("pmType_description");
            public bool IspmType_sequenceNull() => IsNull("pmType_sequence");
            public bool IspmType_colorNull() => IsNull("pmType_color");

            /// <summary>
            /// Each method returns the child rows whose parentId equals this row's id, through the
            /// named relation. The names must match those added in the constructor, and an entry
            /// with no children gives an empty array.
            /// </summary>
            public LinksRow[] GetLinksRows() => (LinksRow[])GetChildRows("Daten_Links");
            public AttributeRow[] GetAttributeRows() => (AttributeRow[])GetChildRows("Daten_Attribute");
            public ProgrammeRow[] GetProgrammeRows() => (ProgrammeRow[])GetChildRows("Daten_Programme");
        }

        /// <summary>
        /// Each Links row carries url and urlExpanded, a hash, a LastWriteTimeUTC and four bool
        /// display flags, and any of these may be null.
        /// </summary>
        public class LinksDataTable : cTypedTable<LinksRow>
        {
            public LinksDataTable() : base("Links", b => new LinksRow(b),
                "parentId", typeof(int), "sequence", typeof(int), "name", typeof(string), "url", typeof(string),
                "urlExpanded", typeof(string), "hash", typeof(string), "keywords", typeof(string),
                "description", typeof(string), "info", typeof(string), "LastWriteTimeUTC", typeof(DateTime),
                "diaShow", typeof(bool), "showExtern", typeof(bool), "directlyStart", typeof(bool), "showInPortal", typeof(bool))
            { }

            public DataColumn parentIdColumn => Columns["parentId"];
            public DataColumn keywordsColumn => Columns["keywords"];
            public DataColumn descriptionColumn => Columns["description"];
            public DataColumn infoColumn => Columns["info"];
        }

        public class LinksRow : cTypedRow
        {
            internal LinksRow(DataRowBuilder builder) : base(builder) { }

            public int parentId => get<int>("parentId");
            public int sequence => get<int>("sequence");
            public string name => str("name");
            public string url => str("url");
            public string urlExpanded => str("urlExpanded");
            public string hash => str("hash");
            public string keywords => str("keywords");
            public DateTime LastWriteTimeUTC => get<DateTime>("LastWriteTimeUTC");
            public bool diaShow => get<bool>("diaShow");
            public bool showExtern => get<bool>("showExtern");
            public bool directlyStart => get<bool>("directlyStart");
            public bool showInPortal => get<bool>("showInPortal");

            /// <summary>
            /// Call the matching Is…Null check before reading a property when a row may lack that
            /// value.
            /// </summary>
            public bool IssequenceNull() => IsNull("sequence");
            public bool IsurlNull() => IsNull("url");
            public bool IsurlExpandedNull() => IsNull("urlExpanded");
            public bool IshashNull() => IsNull("hash");
            public bool IskeywordsNull() => IsNull("keywords");
            public bool IsLastWriteTimeUTCNull() => IsNull("LastWriteTimeUTC");
            public bool IsdiaShowNull() => IsNull("diaShow");
            public bool IsshowExternNull() => IsNull("showExtern");
            public bool IsdirectlyStartNull() => IsNull("directlyStart");
            public bool IsshowInPortalNull() => IsNull("showInPortal");
        }

        /// <summary>
        /// Attribute rows name their type by attrCode and their category by categoryCode. To match
        /// one to tPMAttributeTypeDataTable.findByCategoryAndCode, the category code must first be
        /// resolved to an id, for instance with tPMAttributeCategoryDataTable.findByCode.
        /// </summary>
        public class AttributeDataTable : cTypedTable<AttributeRow>
        {
            public AttributeDataTable() : base("Attribute", b => new AttributeRow(b),
                "parentId", typeof(int), "attrCode", typeof(string), "attrName", typeof(string),
                "attrTypeDescription", typeof(string), "attrDataType", typeof(int),
                "categoryCode", typeof(string), "categoryName", typeof(string),
                "vInt", typeof(int), "vReal", typeof(double), "vString", typeof(string), "vDateTime", typeof(DateTime),
                "description", typeof(string))
            { }

            public DataColumn parentIdColumn => Columns["parentId"];
            /// <summary>
            /// vInt, vReal, vString, vDateTime and description have the same names and types as the
            /// columns of tPMAttribute, so values pair up column for column.
            /// </summary>
            public DataColumn vIntColumn => Columns["vInt"];
            public DataColumn vRealColumn => Columns["vReal"];
            public DataColumn vStringColumn => Columns["vString"];
            public DataColumn vDateTimeColumn => Columns["vDateTime"];
            public DataColumn descriptionColumn => Columns["description"];
        }

        public class AttributeRow : cTypedRow
        {
            internal AttributeRow(DataRowBuilder builder) : base(builder) { }

            public string attrCode => str("attrCode");
            public string attrName => str("attrName");
            public string attrTypeDescription => str("attrTypeDescription");
            public int attrDataType => get<int>("attrDataType");
            public string categoryCode => str("categoryCode");
            public string categoryName => str("categoryName");
            public int vInt => get<int>("vInt");
            public string vString => str("vString");
            public DateTime vDateTime => get<DateTime>("vDateTime");

            public bool IsattrCodeNull() => IsNull("attrCode");
            public bool IsattrNameNull() => IsNull("attrName");
            public bool IsattrTypeDescriptionNull() => IsNull("attrTypeDescription");
            public bool IsattrDataTypeNull() => IsNull("attrDataType");
            public bool IscategoryCodeNull() => IsNull("categoryCode");
            public bool IscategoryNameNull() => IsNull("categoryName");
            public bool IsvStringNull() => IsNull("vString");
        }

        /// <summary>
        /// Programme has the columns of tPortalProgram except id and pmId, with parentId naming the
        /// entry instead, and its column accessors match tPortalProgramDataTable's by name.
        /// </summary>
        public class ProgrammeDataTable : cTypedTable<ProgrammeRow>
        {
            public ProgrammeDataTable() : base("Programme", b => new ProgrammeRow(b),
                "parentId", typeof(int), "name", typeof(string), "description", typeof(string), "sequence", typeof(int),
                "toolTip", typeof(string), "commandLine", typeof(string), "applicationId", typeof(int),
                "active", typeof(bool), "programType", typeof(int), "projectActivationRequired", typeof(bool))
            { }

            public DataColumn parentIdColumn => Columns["parentId"];
            public DataColumn descriptionColumn => Columns["description"];
            public DataColumn sequenceColumn => Columns["sequence"];
            public DataColumn toolTipColumn => Columns["toolTip"];
            public DataColumn commandLineColumn => Columns["commandLine"];
            public DataColumn applicationIdColumn => Columns["applicationId"];
            public DataColumn activeColumn => Columns["active"];
            public DataColumn programTypeColumn => Columns["programType"];
            public DataColumn projectActivationRequiredColumn => Columns["projectActivationRequired"];
        }

        public class ProgrammeRow : cTypedRow
        {
            internal ProgrammeRow(DataRowBuilder builder) : base(builder) { }

            public string name => str("name");

            public bool IsnameNull() => IsNull("name");
        }

        #endregion
    }
}
