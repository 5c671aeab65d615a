using System.Data;
using Belmeza.Database;

namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// A DataSet without a schema: its tables are made by the queries that fill them through <see cref="ds"/>.
    /// </summary>
    public partial class cUntypedDs : DataSet
    {
        /// <summary>The helper filling this DataSet from the warehouse database.</summary>
        public cDataSetHelper ds { get; }

        /// <summary>An empty DataSet over the database (enforceConstraints: whether constraints hold while filling).</summary>
        public cUntypedDs(cWhDb db, bool enforceConstraints)
        {
            ds = new cDataSetHelper(db, this, enforceConstraints);
        }
    }
}
