// Interface of the Activity module's connector (Belmeza.Activity), not part of this product's
// sources: what the module hands to the portal.
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Activity
{
    public partial interface IActivity
    {
        cPanelCenterBase createPanelActivityRessourceView(int selectedProjectId, cSwitchPanel.dlgGetProjectIds getProjectIds);
    }
}
