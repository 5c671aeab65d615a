// Stand-in for the PM module (Belmeza.PM), not part of this product's sources: creates the
// stand-in panel of the portal.
using Belmeza.Utility.ControlLib;

namespace Belmeza.PM
{
    public partial class cPMStandIn
    {
        public cDwPanelExternal createPanelPortalPM()
        {
            return new cPanelPortalPMStandIn();
        }
    }
}
