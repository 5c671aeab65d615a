// Stand-in for the news administration tool (Belmeza.Project.News.fNewsAdmin), not part of this
// product's sources: shows a window naming the tool. No business logic.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Project.News
{
    public static partial class fNewsAdmin
    {
        #region methods

        public static void start(IWin32Window owner)
        {
            cStandIn.showToolForm(owner, "News administration");
        }

        #endregion
    }
}
