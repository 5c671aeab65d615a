// Stand-in for the PM module's portal panel (Belmeza.PM), not part of this product's sources:
// shows the module's name. No business logic.
using Belmeza.StandIn;

namespace Belmeza.PM
{
    public class cPanelPortalPMStandIn : cStandInPanelExternal
    {
        public cPanelPortalPMStandIn() : base("PM", "mmPortalPM") { }

        public override void init(params object[] o)
        {
            base.init(o);
            setInitialized();
        }
    }
}
