// Stand-in for the SpeedCalc module's connector (Belmeza.SpeedCalc.cSpeedCalcConnect), not part of
// this product's sources.
namespace Belmeza.SpeedCalc
{
    public static partial class cSpeedCalcConnect
    {
        #region methods

        public static ISpeedCalc iSpeedCalc { get; } = new cSpeedCalcStandIn();

        #endregion
    }
}
