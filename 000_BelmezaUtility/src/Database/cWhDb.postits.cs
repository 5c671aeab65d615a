using System.Data.OleDb;

namespace Belmeza.Database
{
    public partial class cWhDb
    {
        /// <summary>The folder of the project (tProject.path), "" when none is assigned.</summary>
        public string getProjectPath(int projectId)
        {
            return dLookupSQL("SELECT path FROM tProject WHERE id = ?",
                new[] { new OleDbParameter("id", OleDbType.Integer) { Value = projectId } }, "").ToString();
        }
    }
}
