// Stand-in for the warehouse module's connector (Belmeza.Warehouse.cWarehouseConnect), not part
// of this product's sources: hands out the stand-in panels.
namespace Belmeza.Warehouse
{
    public static partial class cWarehouseConnect
    {
        #region methods

        public static IWarehouse iWarehouse { get; } = new cWarehouseStandIn();

        #endregion
    }
}
