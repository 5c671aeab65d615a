// Stand-in for the cost module (Belmeza.Cost), not part of this product's sources: creates the
// stand-in panels.
using Belmeza.StandIn;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Cost
{
    public partial class cCostStandIn : ICost
    {
        public cPanelCenterBase createPanelPortalWorkTimeOnline(int selectedProjectId, int[] projectIds)
        {
            return new cStandInPanelCenter("Work time online");
        }
    }
}
