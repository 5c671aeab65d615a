// Stand-in for the service module's connector (Belmeza.Service.cServiceConnect), not part of this
// product's sources: hands out the stand-in panels.
namespace Belmeza.Service
{
    public static partial class cServiceConnect
    {
        #region methods

        public static IService iService { get; } = new cServiceStandIn();

        #endregion
    }
}
