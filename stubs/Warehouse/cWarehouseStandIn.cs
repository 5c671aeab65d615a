// Stand-in for the warehouse module (Belmeza.Warehouse), not part of this product's sources:
// creates the stand-in panels.
namespace Belmeza.Warehouse
{
    public partial class cWarehouseStandIn : IWarehouse
    {
        #region methods

        public IPanelProduct createPanelProduct()
        {
            return new cPanelProduct();
        }

        public IPanelWhProject createPanelWhProject()
        {
            return new cPanelWhProject();
        }

        #endregion
    }
}
