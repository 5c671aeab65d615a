// Stand-in for the cost module (Belmeza.Cost), not part of this product's sources: the project cost
// dialog shows a window naming it and the project. No business logic.
using System.Windows.Forms;
using Belmeza.StandIn;
using Belmeza.Utility.Basics;

namespace Belmeza.Cost
{
    public partial class cCostStandIn
    {
        public void startFProjectCost(Control owner, int projectId, Tristate mode)
        {
            cStandIn.showToolForm(owner, "Project cost: project " + projectId);
        }
    }
}
