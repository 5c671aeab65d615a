// Stand-in for the Service module (Belmeza.Service), not part of this product's sources: creates
// the stand-in panels of the portal.
using Belmeza.StandIn;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Service
{
    public partial class cServiceStandIn
    {
        public cPanelCenterBase createPanelPortalProduction(cSwitchPanel.dlgGetProjectIds getProjectIds)
        {
            return new cStandInPanelCenter("Service production");
        }

        public cPanelCenterBase createPanelPortalFacPackage(cSwitchPanel.dlgGetProjectIds getProjectIds)
        {
            return new cStandInPanelCenter("Service package overview");
        }

        public cPanelCenterBase createPanelPortalFacMat(cSwitchPanel.dlgGetProjectIds getProjectIds)
        {
            return new cStandInPanelCenter("Service material overview");
        }

        public cDwPanel createPanelHelpdesk()
        {
            return new cStandInPanelCenter("Service helpdesk");
        }

        public object createPanelServiceActivityGanttViewForPortal()
        {
            return new cPanelServiceActivityGanttView();
        }
    }
}
