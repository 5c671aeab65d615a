// Interface of the cost module's connector (Belmeza.Cost), not part of this product's sources:
// what the module hands to the portal.
using Belmeza.Utility.ControlLib;

namespace Belmeza.Cost
{
    public partial interface ICost
    {
        cPanelCenterBase createPanelPortalWorkTimeOnline(int selectedProjectId, int[] projectIds);
    }
}
