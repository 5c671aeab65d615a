// Stand-in for the warehouse module's base functions (Belmeza.Warehouse), not part of this product's
// sources: the product picker shows a window naming it and the record it was given, and returns that id.
using System.Windows.Forms;
using Belmeza.StandIn;
using Belmeza.Utility.Basics;

namespace Belmeza.Warehouse
{
    public class cWarehouseBaseStandIn : IWarehouseBase
    {
        /// <summary>Returns the id it is given.</summary>
        public int selectProductId(IWin32Window owner, sIdOt current, objectT filter)
        {
            cStandIn.showToolForm(owner, "Product selection (" + current.ot + " " + current.id + ")");
            return current.id;
        }
    }
}
