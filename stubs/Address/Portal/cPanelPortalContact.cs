// Stand-in for the address module's portal contact list (Belmeza.Address.Portal.cPanelPortalContact),
// not part of this product's sources: shows the module's name. No business logic.
using Belmeza.StandIn;

namespace Belmeza.Address.Portal
{
    public class cPanelPortalContact : cStandInPanel
    {
        public cPanelPortalContact() : base("Address contact list", "mmPortalContact") { }
    }
}
