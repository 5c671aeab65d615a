// Interface of the Service module's connector (Belmeza.Service), not part of this product's
// sources: the panels the module hands to the portal.
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Service
{
    public partial interface IService
    {
        cPanelCenterBase createPanelPortalProduction(cSwitchPanel.dlgGetProjectIds getProjectIds);

        cPanelCenterBase createPanelPortalFacPackage(cSwitchPanel.dlgGetProjectIds getProjectIds);

        cPanelCenterBase createPanelPortalFacMat(cSwitchPanel.dlgGetProjectIds getProjectIds);

        cDwPanel createPanelHelpdesk();

        object createPanelServiceActivityGanttViewForPortal();
    }
}
