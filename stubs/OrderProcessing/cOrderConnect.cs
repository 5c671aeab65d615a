// Stand-in for the order-processing module's connector
// (Belmeza.OrderProcessing.Administration.cOrderConnect), not part of this product's sources:
// hands out the stand-in panels.
namespace Belmeza.OrderProcessing.Administration
{
    public static partial class cOrderConnect
    {
        #region methods

        public static IOrder iOrder { get; } = new cOrderStandIn();

        #endregion
    }
}
