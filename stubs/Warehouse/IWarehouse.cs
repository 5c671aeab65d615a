// Interface of the warehouse module's connector (Belmeza.Warehouse), not part of this product's
// sources: the panels the module hands to the main window.
namespace Belmeza.Warehouse
{
    public partial interface IWarehouse
    {
        #region members

        IPanelProduct createPanelProduct();

        IPanelWhProject createPanelWhProject();

        #endregion
    }
}
