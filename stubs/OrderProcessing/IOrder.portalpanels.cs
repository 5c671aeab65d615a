// Interface of the order module's connector (Belmeza.OrderProcessing.Administration), not part of
// this product's sources: the panels the module hands to the portal.
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;

namespace Belmeza.OrderProcessing.Administration
{
    public partial interface IOrder
    {
        bool ok { get; }

        cPanelCenterBase createOrderViewPanel(cSwitchPanel.dlgGetProjectIds getProjectIds);

        cPanelCenterBase createPurchaseViewPanel(cSwitchPanel.dlgGetProjectIds getProjectIds);

        cPanelCenterBase createPurchaseInvoiceViewPanel(cSwitchPanel.dlgGetProjectIds getProjectIds);

        cDwPanel createPanelCreatePurchasePosition();
    }
}
