// Interface of the service module's connector (Belmeza.Service), not part of this product's
// sources: the panels the module hands to the main window.
namespace Belmeza.Service
{
    public partial interface IService
    {
        #region members

        IPanelService createPanelService();

        #endregion
    }
}
