// Stand-in for the process manual module's connector (Belmeza.PM.cPMConnect), not part of this
// product's sources: hands out the stand-in panels.
namespace Belmeza.PM
{
    public static partial class cPMConnect
    {
        #region methods

        public static IPM iPM { get; } = new cPMStandIn();

        #endregion
    }
}
