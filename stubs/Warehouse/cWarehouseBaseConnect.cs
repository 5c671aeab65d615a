// Stand-in for the warehouse module's base connector (Belmeza.Warehouse.cWarehouseBaseConnect), not
// part of this product's sources.
namespace Belmeza.Warehouse
{
    public static class cWarehouseBaseConnect
    {
        public static IWarehouseBase iWarehouseBase { get; } = new cWarehouseBaseStandIn();
    }
}
