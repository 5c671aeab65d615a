// Stand-in for the warehouse module's shop panel (Belmeza.Warehouse), not part of this product's
// sources: shows the module's name and the project it was last asked to show. No business logic.
using Belmeza.StandIn;

namespace Belmeza.Warehouse
{
    public class cPanelWhShopStandIn : cStandInPanelExternal
    {
        public cPanelWhShopStandIn() : base("Warehouse shop", "mmWhShop") { }

        public override void fill(int id)
        {
            base.fill(id);
            showRecord("project " + id.ToString());
        }
    }
}
