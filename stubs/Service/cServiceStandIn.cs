// Stand-in for the service module (Belmeza.Service), not part of this product's sources: creates
// the stand-in panels.
namespace Belmeza.Service
{
    public partial class cServiceStandIn : IService
    {
        #region methods

        public IPanelService createPanelService()
        {
            return new cPanelService();
        }

        #endregion
    }
}
