// Stand-in for the warehouse module's product panel (Belmeza.Warehouse), not part of this
// product's sources: shows the module's name and the product it was last asked to show. No
// business logic.
using Belmeza.StandIn;
using Belmeza.Utility.Basics;
using static Belmeza.Utility.Basics.cSwitchPanel;

namespace Belmeza.Warehouse
{
    public partial class cPanelProduct : cStandInPanelExternal, IPanelProduct
    {
        #region methods

        public cPanelProduct()
            : base("Product", "mmiProductMain")
        {
        }

        public void init(bool needsClassTree, favoriteT favorite, object filter)
        {
            setInitialized();
        }

        public void navigate(int id, objectT ot, cShowProductDetails detail)
        {
            showRecord(ot + " " + id);
        }

        #endregion
    }
}
