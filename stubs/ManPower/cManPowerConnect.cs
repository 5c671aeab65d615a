// Stand-in for the man power module's connector (Belmeza.ManPower.cManPowerConnect), not part of
// this product's sources: hands out the stand-in panel.
namespace Belmeza.ManPower
{
    public static partial class cManPowerConnect
    {
        #region methods

        public static IManPower iManPower { get; } = new cManPowerStandIn();

        #endregion
    }
}
