// Stand-in for the file interchange module's connector (Belmeza.crosscom.cCrosscomConnect), not
// part of this product's sources.
namespace Belmeza.crosscom
{
    public static partial class cCrosscomConnect
    {
        #region methods

        public static ICrosscom iCrosscom { get; } = new cCrosscomStandIn();

        #endregion
    }
}
