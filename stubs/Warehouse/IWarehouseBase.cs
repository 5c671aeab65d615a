// Interface of the warehouse module's base connector (Belmeza.Warehouse), not part of this product's
// sources.
using System.Windows.Forms;
using Belmeza.Utility.Basics;

namespace Belmeza.Warehouse
{
    public interface IWarehouseBase
    {
        int selectProductId(IWin32Window owner, sIdOt current, objectT filter);
    }
}
