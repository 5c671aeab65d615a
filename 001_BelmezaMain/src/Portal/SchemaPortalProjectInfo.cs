/*
 * Describes projects with their status and type in tProjectInfo, and the icon of each project type
 * in tProjectType. Neither table has a key or a relation, so nothing here stops duplicate ids or
 * links a project's projectTypeId to a type's icon. Any matching is left to the code that reads
 * the tables.
 */
using System;
using System.Data;
using Belmeza.Utility.Basics;

namespace Belmeza.Main.Portal
{
    /// <summary>
    /// Typed DataSet of the portal projects with status and type (tProjectInfo, filled by
    /// sp_portalProjectInfo) and the project type icons (tProjectType).
    /// </summary>
    public class SchemaPortalProjectInfo : DataSet
    {
        #region Fields

        private readonly tProjectInfoDataTable _tProjectInfo;
        private readonly tProjectTypeDataTable _tProjectType;

        #endregion Fields

        #region Constructor

        public SchemaPortalProjectInfo()
        {
            DataSetName = "SchemaPortalProjectInfo";
            _tProjectInfo = new tProjectInfoDataTable();
            _tProjectType = new tProjectTypeDataTable();
            Tables.Add(_tProjectInfo);
            Tables.Add(_tProjectType);
        }

        #endregion Constructor

        #region Properties

        public tProjectInfoDataTable tProjectInfo => _tProjectInfo;

        public tProjectTypeDataTable tProjectType => _tProjectType;

        #endregion Properties

        #region tProjectInfo

        /// <summary>
        /// Further property columns of the procedure are added by the fill.
        /// </summary>
        public class tProjectInfoDataTable : cTypedTable<tProjectInfoRow>
        {
            /// <summary>
            /// The id and isCommon pair matches the key columns of tProject in SchemaPortalProject,
            /// but here it is not a key, so the same pair may appear twice.
            /// </summary>
            public tProjectInfoDataTable()
                : base("tProjectInfo", b => new tProjectInfoRow(b),
                    "id", typeof(int), "isCommon", typeof(bool), "statusId", typeof(int), "statusName", typeof(string),
                    "projectTypeId", typeof(int), "projectTypeName", typeof(string)) { }

            public DataColumn statusIdColumn => Columns["statusId"];
            public DataColumn statusNameColumn => Columns["statusName"];
            public DataColumn projectTypeIdColumn => Columns["projectTypeId"];
            public DataColumn projectTypeNameColumn => Columns["projectTypeName"];
        }

        public class tProjectInfoRow : cTypedRow
        {
            internal tProjectInfoRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Only id and isCommon have typed getters; status and type are read through the
            /// table's column accessors.
            /// </summary>
            public int id => get<int>("id");
            public bool isCommon => get<bool>("isCommon");
        }

        #endregion tProjectInfo

        #region tProjectType

        public class tProjectTypeDataTable : cTypedTable<tProjectTypeRow>
        {
            /// <summary>
            /// One row per type id; IsiconNull shows whether a type has no stored icon.
            /// </summary>
            public tProjectTypeDataTable()
                : base("tProjectType", b => new tProjectTypeRow(b), "id", typeof(int), "icon", typeof(byte[])) { }

            public DataColumn idColumn => Columns["id"];
            public DataColumn iconColumn => Columns["icon"];
        }

        public class tProjectTypeRow : cTypedRow
        {
            internal tProjectTypeRow(DataRowBuilder builder) : base(builder) { }

            public int id => get<int>("id");
            public byte[] icon => get<byte[]>("icon");

            public bool IsiconNull() => IsNull("icon");
        }

        #endregion tProjectType
    }
}
