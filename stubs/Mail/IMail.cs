// Interface of the mail module's connector (Belmeza.Mail), not part of this product's sources:
// what the module hands to the portal.
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Mail
{
    public partial interface IMail
    {
        cPanelCenterBase createMailViewPanel(cSwitchPanel.dlgGetProjectIds getProjectIds);
    }
}
