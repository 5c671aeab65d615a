// Stand-in for the project module's usage dialog (Belmeza.Project.Searching.fUsedProject), not part
// of this product's sources: shows a window naming the dialog and the projects it was asked for.
// No business logic.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Project.Searching
{
    public static class fUsedProject
    {
        #region methods

        /// <summary>Shows where the projects (comma list of ids) are used.</summary>
        public static void start(Control owner, string projectIdList)
        {
            cStandIn.showToolForm(owner, "Project usage: project " + projectIdList);
        }

        #endregion
    }
}
