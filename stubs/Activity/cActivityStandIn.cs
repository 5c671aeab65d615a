// Stand-in for the Activity module (Belmeza.Activity), not part of this product's sources: creates
// the stand-in panels.
using Belmeza.StandIn;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Activity
{
    public partial class cActivityStandIn : IActivity
    {
        public cPanelCenterBase createPanelActivityRessourceView(int selectedProjectId, cSwitchPanel.dlgGetProjectIds getProjectIds)
        {
            return new cStandInPanelCenter("Activity resources");
        }
    }
}
