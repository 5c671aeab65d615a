// Stand-in for the mail module (Belmeza.Mail), not part of this product's sources: creates the
// stand-in panels.
using Belmeza.StandIn;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Mail
{
    public partial class cMailStandIn : IMail
    {
        public cPanelCenterBase createMailViewPanel(cSwitchPanel.dlgGetProjectIds getProjectIds)
        {
            return new cStandInPanelCenter("Mail");
        }
    }
}
