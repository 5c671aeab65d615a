// Interface of the warehouse module's connector (Belmeza.Warehouse), not part of this product's
// sources: the panels the module hands to the portal.
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Warehouse
{
    public partial interface IWarehouse
    {
        cPanelCenterBase createPanelPortalMaterial(cSwitchPanel.dlgGetProjectIds getProjectIds);

        cPanelCenterBase createPanelPortalPackage(cSwitchPanel.dlgGetProjectIds getProjectIds);

        cPanelCenterBase createPanelPortalTransport(cSwitchPanel.dlgGetProjectIds getProjectIds);

        cDwPanelExternal createPanelWhShop(cSwitchPanel.dlgGetProjectIds getProjectIds, cSwitchPanel.dlgGetString getProjectIdList);
    }
}
