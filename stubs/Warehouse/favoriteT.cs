// Stand-in for the warehouse module's favourite kinds (Belmeza.Warehouse), not part of this
// product's sources. Only the value the code uses.
namespace Belmeza.Warehouse
{
    public enum favoriteT
    {
        warehouse = 0
    }
}
