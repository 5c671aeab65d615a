/*
 * Describes one plain DataTable, tPortalProject, with the columns id, projectId, userName, active
 * and sequence. It is not a cTypedTable, so its rows are plain DataRows with no typed getters, and
 * the properties only return the table and its columns.
 */
using System;
using System.Data;

namespace Belmeza.Main.Portal
{
    /// <summary>
    /// Typed DataSet of the user's own portal project rows (table tPortalProject): which projects
    /// are shown (active) and in which order (sequence).
    /// </summary>
    public class SchemaPortalProjectVisible : DataSet
    {
        #region Fields

        private readonly tPortalProjectDataTable _tPortalProject;

        #endregion Fields

        #region Constructor

        public SchemaPortalProjectVisible()
        {
            DataSetName = "SchemaPortalProjectVisible";
            _tPortalProject = new tPortalProjectDataTable();
            Tables.Add(_tPortalProject);
        }

        #endregion Constructor

        #region Properties

        public tPortalProjectDataTable tPortalProject => _tPortalProject;

        #endregion Properties

        #region tPortalProject

        public class tPortalProjectDataTable : DataTable
        {
            /// <summary>
            /// Same table name as the three-column tPortalProject of SchemaPortalContact; this one
            /// adds the columns active and sequence.
            /// </summary>
            public tPortalProjectDataTable()
                : base("tPortalProject")
            {
                Columns.Add("id", typeof(int));
                Columns.Add("projectId", typeof(int));
                Columns.Add("userName", typeof(string));
                Columns.Add("active", typeof(bool));
                Columns.Add("sequence", typeof(int));
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn projectIdColumn => Columns["projectId"];
            public DataColumn userNameColumn => Columns["userName"];
            public DataColumn activeColumn => Columns["active"];
            public DataColumn sequenceColumn => Columns["sequence"];
        }

        #endregion tPortalProject
    }
}
