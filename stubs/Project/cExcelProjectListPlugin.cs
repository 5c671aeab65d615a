// Stand-in for the project module's Excel project list (Belmeza.Project.cExcelProjectListPlugin),
// not part of this product's sources: shows a window naming the export and the projects it was
// asked for. No business logic.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Project
{
    public static class cExcelProjectListPlugin
    {
        #region methods

        /// <summary>Exports the projects (comma list of ids) to Excel.</summary>
        public static void start(Control owner, string projectIdList)
        {
            cStandIn.showToolForm(owner, "Excel project list: project " + projectIdList);
        }

        #endregion
    }
}
