/*
 * Describes the portal program list as a single typed table whose rows are tPortalProgramRow
 * objects. The table's constructor passes the columns as name and type pairs, sets id as the key
 * that FindByid searches, limits the length of userName, and gives the active flag and four option
 * flags default values. Every row change first runs the DataTable's own handling and then raises
 * tPortalProgramRowChanged with the typed row and the action, so listeners get the row without
 * casting.
 */
using System;
using System.Data;
using Belmeza.Utility.Basics;

namespace Belmeza.Main.Portal
{
    /// <summary>
    /// Typed DataSet of the portal programs (table tPortalProgram, filled by sp_tPortalProgram):
    /// applications, templates and internal functions shown in the program strips and lists.
    /// </summary>
    public class SchemaPortalProgram : DataSet
    {
        #region constructor

        public SchemaPortalProgram()
        {
            DataSetName = "SchemaPortalProgram";
            // The table is not kept in a field; the tPortalProgram property finds it by name and
            // casts it on each call.
            Tables.Add(new tPortalProgramDataTable());
        }

        #endregion

        #region tables

        /// <summary>
        /// The cast holds because the constructor adds a tPortalProgramDataTable under this name; a
        /// plain table under the same name would make it throw InvalidCastException.
        /// </summary>
        public tPortalProgramDataTable tPortalProgram => (tPortalProgramDataTable)Tables["tPortalProgram"];

        public delegate void tPortalProgramRowChangeEventHandler(object sender, tPortalProgramRowChangeEvent e);

        /// <summary>
        /// Carries the changed row, already typed, and the DataRowAction of the change, such as Add
        /// or Change; both are fixed at construction.
        /// </summary>
        public class tPortalProgramRowChangeEvent : EventArgs
        {
            public tPortalProgramRowChangeEvent(tPortalProgramRow row, DataRowAction action)
            {
                Row = row;
                Action = action;
            }

            public tPortalProgramRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class tPortalProgramDataTable : cTypedTable<tPortalProgramRow>
        {
            public tPortalProgramDataTable() : base("tPortalProgram", b => new tPortalProgramRow(b),
                "id", typeof(int), "name", typeof(string), "toolTip", typeof(string), "description", typeof(string),
                "programType", typeof(int), "userName", typeof(string), "pmId", typeof(int), "sequence", typeof(int),
                "active", typeof(bool), "icon", typeof(byte[]), "applicationId", typeof(int),
                "path", typeof(string), "commandLine", typeof(string), "targetDir", typeof(string),
                "filePattern", typeof(string), "confirmFileName", typeof(bool), "allowOverwrite", typeof(bool),
                "seedFile", typeof(string), "projectActivationRequired", typeof(bool), "centerPanelOnly", typeof(bool),
                "originalId", typeof(int))
            {
                // FindByid relies on the key set here, since Rows.Find throws
                // MissingPrimaryKeyException on a table without a primary key.
                setKey("id", true);
                // Assigning a longer string to userName throws an ArgumentException, because
                // DataColumn.MaxLength is checked on assignment for string columns.
                Columns["userName"].MaxLength = 50;
                // Defaults are filled in when a new row is made, so a fresh row is active and has
                // all four option flags false before any value is set, and its bool getters then
                // read a value rather than a null.
                Columns["active"].DefaultValue = true;
                foreach (string flag in new[] { "confirmFileName", "allowOverwrite", "projectActivationRequired", "centerPanelOnly" })
                    Columns[flag].DefaultValue = false;
            }

            /// <summary>
            /// Raised from OnRowChanged after every add, change, commit or other row action on this
            /// table.
            /// </summary>
            public event tPortalProgramRowChangeEventHandler tPortalProgramRowChanged;

            public DataColumn idColumn => Columns["id"];
            public DataColumn nameColumn => Columns["name"];
            public DataColumn toolTipColumn => Columns["toolTip"];
            public DataColumn descriptionColumn => Columns["description"];
            public DataColumn programTypeColumn => Columns["programType"];
            public DataColumn userNameColumn => Columns["userName"];
            public DataColumn pmIdColumn => Columns["pmId"];
            public DataColumn sequenceColumn => Columns["sequence"];
            public DataColumn activeColumn => Columns["active"];
            public DataColumn iconColumn => Columns["icon"];
            public DataColumn applicationIdColumn => Columns["applicationId"];
            public DataColumn pathColumn => Columns["path"];
            public DataColumn commandLineColumn => Columns["commandLine"];
            public DataColumn targetDirColumn => Columns["targetDir"];
            public DataColumn filePatternColumn => Columns["filePattern"];
            public DataColumn confirmFileNameColumn => Columns["confirmFileName"];
            public DataColumn allowOverwriteColumn => Columns["allowOverwrite"];
            public DataColumn seedFileColumn => Columns["seedFile"];
            public DataColumn projectActivationRequiredColumn => Columns["projectActivationRequired"];
            public DataColumn centerPanelOnlyColumn => Columns["centerPanelOnly"];

            public tPortalProgramRow NewtPortalProgramRow() => (tPortalProgramRow)NewRow();

            public void AddtPortalProgramRow(tPortalProgramRow row) => Rows.Add(row);

            /// <summary>
            /// Rows.Remove takes the row out of the table entirely rather than marking it Deleted,
            /// so no deletion of it is left for a later update to send.
            /// </summary>
            public void RemovetPortalProgramRow(tPortalProgramRow row) => Rows.Remove(row);

            /// <summary>
            /// Returns null when no row has this id.
            /// </summary>
            public tPortalProgramRow FindByid(int id) => (tPortalProgramRow)Rows.Find(id);

            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                // The base call comes first, so the DataTable's ordinary RowChanged handlers run
                // before the typed event; the cast expects rows built by the factory passed to the
                // base.
                base.OnRowChanged(e);
                tPortalProgramRowChanged?.Invoke(this, new tPortalProgramRowChangeEvent((tPortalProgramRow)e.Row, e.Action));
            }
        }

        public class tPortalProgramRow : cTypedRow
        {
            internal tPortalProgramRow(DataRowBuilder builder) : base(builder) { }

            public int id { get => get<int>("id"); set => set("id", value); }
            public string name { get => str("name"); set => set("name", value); }
            public string toolTip => str("toolTip");
            /// <summary>
            /// Read-only here; cPanelProgram casts the value to cPortalProgramDs.programT to choose
            /// how the program starts.
            /// </summary>
            public int programType => get<int>("programType");
            public int sequence { get => get<int>("sequence"); set => set("sequence", value); }
            /// <summary>
            /// cPanelProgram shows only rows where this is true.
            /// </summary>
            public bool active { get => get<bool>("active"); set => set("active", value); }
            public byte[] icon { get => get<byte[]>("icon"); set => set("icon", value); }
            public int applicationId => get<int>("applicationId");
            public string path { get => str("path"); set => set("path", value); }
            public string commandLine { get => str("commandLine"); set => set("commandLine", value); }
            public string targetDir { get => str("targetDir"); set => set("targetDir", value); }
            public string filePattern => str("filePattern");
            public bool confirmFileName => get<bool>("confirmFileName");
            public bool allowOverwrite => get<bool>("allowOverwrite");
            public bool projectActivationRequired => get<bool>("projectActivationRequired");
            public string seedFile { get => str("seedFile"); set => set("seedFile", value); }
            public int originalId { get => get<int>("originalId"); set => set("originalId", value); }

            /// <summary>
            /// These tests cover columns that cPanelProgram checks before reading, such as icon,
            /// applicationId, path, commandLine, targetDir and filePattern.
            /// </summary>
            public bool IsnameNull() => IsNull("name");
            public bool IstoolTipNull() => IsNull("toolTip");
            public bool IssequenceNull() => IsNull("sequence");
            public bool IsiconNull() => IsNull("icon");
            public bool IsapplicationIdNull() => IsNull("applicationId");
            public bool IspathNull() => IsNull("path");
            public bool IscommandLineNull() => IsNull("commandLine");
            public bool IstargetDirNull() => IsNull("targetDir");
            public bool IsfilePatternNull() => IsNull("filePattern");
            public bool IsseedFileNull() => IsNull("seedFile");
            public bool IsoriginalIdNull() => IsNull("originalId");
        }

        #endregion
    }
}
