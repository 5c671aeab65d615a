using System.Data;
using Belmeza.Utility.Basics;

namespace Belmeza.Main.Context
{
    /// <summary>
    /// Typed DataSet of the context dialog: one row per context kind with the id, code and name
    /// of the object set in the global context (in memory only).
    /// </summary>
    public class SchemaContext : DataSet
    {
        #region constructor

        public SchemaContext()
        {
            DataSetName = "SchemaContext";
            Tables.Add(new tContextDataTable());
        }

        #endregion

        #region tables

        public tContextDataTable tContext => (tContextDataTable)Tables["tContext"];

        public class tContextDataTable : cTypedTable<tContextRow>
        {
            public tContextDataTable() : base("tContext", b => new tContextRow(b),
                "contextId", typeof(int), "contextName", typeof(string), "id", typeof(int), "code", typeof(string), "name", typeof(string))
            { }
        }

        public class tContextRow : cTypedRow
        {
            internal tContextRow(DataRowBuilder builder) : base(builder) { }

            public int contextId => get<int>("contextId");
            public string contextName => str("contextName");
            public int id { get => get<int>("id"); set => set("id", value); }
            public string code { get => str("code"); set => set("code", value); }
            public string name { get => str("name"); set => set("name", value); }
        }

        #endregion
    }
}
