// Stand-in for the cost module's time input dialog (Belmeza.Cost.Times.fProjectTimeInput), not part
// of this product's sources: shows a window naming the dialog and the project it was asked for.
// No business logic.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Cost.Times
{
    public static class fProjectTimeInput
    {
        #region methods

        /// <summary>Opens the time input of the project.</summary>
        public static void start(Control owner, int projectId)
        {
            cStandIn.showToolForm(owner, "Time input: project " + projectId);
        }

        #endregion
    }
}
