/*
 * Describes the portal's project post-its in three tables. tProject is keyed on the pair id and
 * isCommon, since one project can appear once as shared and once as private. tProjectCustomDetail
 * has only its projectId column fixed and takes the rest from the stored query that fills it, and
 * tPortalPostItQuery lists the stored queries by id and name. The relation from tProject.id to
 * tProjectCustomDetail.projectId is created without constraints, and GettProjectCustomDetailRows
 * follows it to get a project's detail rows.
 */
using System;
using System.Data;
using Belmeza.Utility.Basics;

namespace Belmeza.Main.Portal
{
    /// <summary>
    /// Typed DataSet of the portal's project list: tProject (one row per project post-it, filled by
    /// sp_portalPostItProject*), tProjectCustomDetail (the columns of a stored post-it query) and
    /// tPortalPostItQuery (the stored queries to choose from).
    /// </summary>
    public class SchemaPortalProject : DataSet
    {
        #region Fields

        private readonly tProjectDataTable _tProject;
        private readonly tProjectCustomDetailDataTable _tProjectCustomDetail;
        private readonly tPortalPostItQueryDataTable _tPortalPostItQuery;
        /// <summary>
        /// Kept so the relation object is created once; GettProjectCustomDetailRows finds it again
        /// by its name through the parent table's ChildRelations.
        /// </summary>
        private readonly DataRelation _relProjectCustomDetail;

        #endregion Fields

        #region Constructor

        public SchemaPortalProject()
        {
            DataSetName = "SchemaPortalProject";
            _tProject = new tProjectDataTable();
            _tProjectCustomDetail = new tProjectCustomDetailDataTable();
            _tPortalPostItQuery = new tPortalPostItQueryDataTable();
            // The tables must be in this DataSet before the relation below is added, because
            // Relations.Add rejects columns whose tables belong to another DataSet or to none.
            Tables.Add(_tProject);
            Tables.Add(_tProjectCustomDetail);
            Tables.Add(_tPortalPostItQuery);
            // A project id may be listed twice (shared and private), so the relation has no
            // constraint: tProject.id alone is not unique.
            _relProjectCustomDetail = new DataRelation("tProject_tProjectCustomDetail",
                _tProject.idColumn, _tProjectCustomDetail.projectIdColumn, false);
            // From here on, GetChildRows with the name tProject_tProjectCustomDetail works from
            // any tProject row.
            Relations.Add(_relProjectCustomDetail);
        }

        #endregion Constructor

        #region Properties

        public tProjectDataTable tProject => _tProject;

        public tProjectCustomDetailDataTable tProjectCustomDetail => _tProjectCustomDetail;

        public tPortalPostItQueryDataTable tPortalPostItQuery => _tPortalPostItQuery;

        #endregion Properties

        #region tProject

        public class tProjectDataTable : cTypedTable<tProjectRow>
        {
            public tProjectDataTable()
                : base("tProject", b => new tProjectRow(b),
                    "id", typeof(int), "isCommon", typeof(bool), "sequence", typeof(int), "logo", typeof(byte[]),
                    "portalName", typeof(string), "name", typeof(string), "code", typeof(string),
                    "custId", typeof(int), "custName", typeof(string), "web", typeof(string),
                    "custLocation", typeof(string), "location", typeof(string),
                    "dtStart", typeof(DateTime), "dtEnd", typeof(DateTime), "dtStartConstruction", typeof(DateTime),
                    "eventId", typeof(int), "eventName", typeof(string), "buildId", typeof(int),
                    "hall", typeof(string), "booth", typeof(string), "floorSize", typeof(string),
                    "personId1", typeof(int), "companyId1", typeof(int), "personId2", typeof(int), "companyId2", typeof(int))
            {
                // Composite key: for project 7, the rows (7, true) and (7, false) can both exist,
                // while a second (7, true) is refused; Rows.Find then needs both values.
                PrimaryKey = new[] { Columns["id"], Columns["isCommon"] };
            }

            /// <summary>
            /// The parent column of the relation; id is the only column of this table with its own
            /// accessor, and the others are read through the row getters.
            /// </summary>
            public DataColumn idColumn => Columns["id"];

            /// <summary>
            /// The values go in key order, id then isCommon; the method returns null when no row
            /// has that pair.
            /// </summary>
            public tProjectRow FindByidisCommon(int id, bool isCommon) => (tProjectRow)Rows.Find(new object[] { id, isCommon });
        }

        public class tProjectRow : cTypedRow
        {
            internal tProjectRow(DataRowBuilder builder) : base(builder) { }

            public int id => get<int>("id");
            public bool isCommon => get<bool>("isCommon");
            public int sequence => get<int>("sequence");
            public byte[] logo => get<byte[]>("logo");
            public string portalName => get<string>("portalName");
            public string name => get<string>("name");
            public string code => get<string>("code");
            public int custId => get<int>("custId");
            public string custName => get<string>("custName");
            public string web => get<string>("web");
            public string custLocation => get<string>("custLocation");
            public string location => get<string>("location");
            /// <summary>
            /// The date getters have no null test of their own; IsdtStartNull, IsdtEndNull and
            /// IsdtStartConstructionNull show whether a date is missing before it is read.
            /// </summary>
            public DateTime dtStart => get<DateTime>("dtStart");
            public DateTime dtEnd => get<DateTime>("dtEnd");
            public DateTime dtStartConstruction => get<DateTime>("dtStartConstruction");
            public int eventId => get<int>("eventId");
            public string eventName => get<string>("eventName");
            public int buildId => get<int>("buildId");
            public string hall => get<string>("hall");
            public string booth => get<string>("booth");
            public string floorSize => get<string>("floorSize");
            public int personId1 => get<int>("personId1");
            public int companyId1 => get<int>("companyId1");
            public int personId2 => get<int>("personId2");
            public int companyId2 => get<int>("companyId2");

            public bool IssequenceNull() => IsNull("sequence");
            public bool IslogoNull() => IsNull("logo");
            public bool IsportalNameNull() => IsNull("portalName");
            public bool IsnameNull() => IsNull("name");
            public bool IscodeNull() => IsNull("code");
            public bool IscustIdNull() => IsNull("custId");
            public bool IscustNameNull() => IsNull("custName");
            public bool IswebNull() => IsNull("web");
            public bool IscustLocationNull() => IsNull("custLocation");
            public bool IslocationNull() => IsNull("location");
            public bool IsdtStartNull() => IsNull("dtStart");
            public bool IsdtEndNull() => IsNull("dtEnd");
            public bool IsdtStartConstructionNull() => IsNull("dtStartConstruction");
            public bool IseventIdNull() => IsNull("eventId");
            public bool IseventNameNull() => IsNull("eventName");
            public bool IsbuildIdNull() => IsNull("buildId");
            public bool IshallNull() => IsNull("hall");
            public bool IsboothNull() => IsNull("booth");
            public bool IsfloorSizeNull() => IsNull("floorSize");
            public bool IspersonId1Null() => IsNull("personId1");
            public bool IscompanyId1Null() => IsNull("companyId1");
            public bool IspersonId2Null() => IsNull("personId2");
            public bool IscompanyId2Null() => IsNull("companyId2");

            /// <summary>The custom detail rows of this project (relation on id = projectId).</summary>
            public tProjectCustomDetailRow[] GettProjectCustomDetailRows()
            {
                // Matching is by id alone, so the shared and the private row of one project get
                // the same detail rows: both rows with id 7 return every detail row whose
                // projectId is 7.
                DataRow[] rows = GetChildRows(Table.ChildRelations["tProject_tProjectCustomDetail"]);
                var result = new tProjectCustomDetailRow[rows.Length];
                // The rows are copied rather than cast, because the array from GetChildRows is a
                // DataRow[], which cannot be cast to tProjectCustomDetailRow[]; with no children
                // the result is an empty array.
                rows.CopyTo(result, 0);
                return result;
            }
        }

        #endregion tProject

        #region tProjectCustomDetail

        /// <summary>
        /// Only column 0 (the project id, named projectId as the SQL editor's help says) is fixed;
        /// the stored query adds its own columns when filled.
        /// </summary>
        public class tProjectCustomDetailDataTable : cTypedTable<tProjectCustomDetailRow>
        {
            /// <summary>
            /// projectId is the child column of the relation set up in the SchemaPortalProject
            /// constructor; detail rows whose projectId is null belong to no project.
            /// </summary>
            public tProjectCustomDetailDataTable()
                : base("tProjectCustomDetail", b => new tProjectCustomDetailRow(b), "projectId", typeof(int)) { }

            public DataColumn projectIdColumn => Columns["projectId"];
        }

        public class tProjectCustomDetailRow : cTypedRow
        {
            /// <summary>
            /// Has no typed getters; the columns beyond projectId vary with the query, so their
            /// values can only be read through the DataRow members.
            /// </summary>
            internal tProjectCustomDetailRow(DataRowBuilder builder) : base(builder) { }
        }

        #endregion tProjectCustomDetail

        #region tPortalPostItQuery

        public class tPortalPostItQueryDataTable : cTypedTable<tPortalPostItQueryRow>
        {
            /// <summary>
            /// Its rows are tPortalPostItQueryRow objects with just the two columns id and name.
            /// </summary>
            public tPortalPostItQueryDataTable()
                : base("tPortalPostItQuery", b => new tPortalPostItQueryRow(b), "id", typeof(int), "name", typeof(string))
            {
                // keyed, so a fill that does not clear the table first updates its rows
                PrimaryKey = new[] { Columns["id"] };
            }

            public DataColumn idColumn => Columns["id"];

            public DataColumn nameColumn => Columns["name"];
        }

        public class tPortalPostItQueryRow : cTypedRow
        {
            /// <summary>
            /// The row class adds no getters; the idColumn and nameColumn of the table serve as the
            /// keys for reading its values.
            /// </summary>
            internal tPortalPostItQueryRow(DataRowBuilder builder) : base(builder) { }
        }

        #endregion tPortalPostItQuery
    }
}
