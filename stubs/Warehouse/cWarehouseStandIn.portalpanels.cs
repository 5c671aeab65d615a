// Stand-in for the warehouse module (Belmeza.Warehouse), not part of this product's sources:
// creates the stand-in panels of the portal.
using Belmeza.StandIn;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Warehouse
{
    public partial class cWarehouseStandIn
    {
        public cPanelCenterBase createPanelPortalMaterial(cSwitchPanel.dlgGetProjectIds getProjectIds)
        {
            return new cStandInPanelCenter("Warehouse material");
        }

        public cPanelCenterBase createPanelPortalPackage(cSwitchPanel.dlgGetProjectIds getProjectIds)
        {
            return new cStandInPanelCenter("Warehouse packages");
        }

        public cPanelCenterBase createPanelPortalTransport(cSwitchPanel.dlgGetProjectIds getProjectIds)
        {
            return new cStandInPanelCenter("Warehouse transport");
        }

        public cDwPanelExternal createPanelWhShop(cSwitchPanel.dlgGetProjectIds getProjectIds, cSwitchPanel.dlgGetString getProjectIdList)
        {
            return new cPanelWhShopStandIn();
        }
    }
}
