// Stand-in for the order module (Belmeza.OrderProcessing.Administration), not part of this
// product's sources: creates the stand-in panels of the portal.
using Belmeza.StandIn;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;

namespace Belmeza.OrderProcessing.Administration
{
    public partial class cOrderStandIn
    {
        /// <summary>the order module is loaded (the stand-in is)</summary>
        public bool ok => true;

        public cPanelCenterBase createOrderViewPanel(cSwitchPanel.dlgGetProjectIds getProjectIds)
        {
            return new cStandInPanelCenter("Orders");
        }

        public cPanelCenterBase createPurchaseViewPanel(cSwitchPanel.dlgGetProjectIds getProjectIds)
        {
            return new cStandInPanelCenter("Purchase");
        }

        public cPanelCenterBase createPurchaseInvoiceViewPanel(cSwitchPanel.dlgGetProjectIds getProjectIds)
        {
            return new cStandInPanelCenter("Purchase invoices");
        }

        public cDwPanel createPanelCreatePurchasePosition()
        {
            return new cStandInPanelCenter("Create purchase position");
        }
    }
}
