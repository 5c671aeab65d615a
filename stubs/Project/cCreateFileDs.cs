// Stand-in for the project module's file creation rules (Belmeza.Project.cCreateFileDs), not part of
// this product's sources: reads one rule of table tProjectCreateFileRule. No business logic (the
// real module creates the files).
using System;
using System.Data;
using System.Data.OleDb;
using Belmeza.Database;
using Belmeza.Utility.Basics;

namespace Belmeza.Project
{
    public class cCreateFileDs : DataSet
    {
        private readonly cDataSetHelper _ds;

        public cCreateFileDs(cWhDb db)
        {
            tProjectCreateFileRule = new tProjectCreateFileRuleDataTable();
            Tables.Add(tProjectCreateFileRule);
            _ds = new cDataSetHelper(db, this);
        }

        public tProjectCreateFileRuleDataTable tProjectCreateFileRule { get; }

        /// <summary>Reads the rule with that id.</summary>
        public void fill(int ruleId)
        {
            _ds.fillTableOnly(tProjectCreateFileRule, "SELECT id, name, seed, filePattern, allowOverwrite, openCmd, path FROM tProjectCreateFileRule WHERE id = ?",
                new[] { new OleDbParameter("id", OleDbType.Integer) { Value = ruleId } }, true, CommandType.Text);
        }

        public class tProjectCreateFileRuleDataTable : cTypedTable<tProjectCreateFileRuleRow>
        {
            public tProjectCreateFileRuleDataTable()
                : base("tProjectCreateFileRule", b => new tProjectCreateFileRuleRow(b),
                    "id", typeof(int), "name", typeof(string), "seed", typeof(string), "filePattern", typeof(string),
                    "allowOverwrite", typeof(bool), "openCmd", typeof(string), "path", typeof(string)) { }

            public DataColumn nameColumn => Columns["name"];
            public DataColumn seedColumn => Columns["seed"];
            public DataColumn filePatternColumn => Columns["filePattern"];
            public DataColumn allowOverwriteColumn => Columns["allowOverwrite"];
        }

        public class tProjectCreateFileRuleRow : cTypedRow
        {
            internal tProjectCreateFileRuleRow(DataRowBuilder builder) : base(builder) { }

            public string openCmd => str("openCmd");
            public string path => str("path");

            public bool IsopenCmdNull() => IsNull("openCmd");
            public bool IspathNull() => IsNull("path");
        }
    }
}
