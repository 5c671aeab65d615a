// Stand-in for the CAD integration module's connector (Belmeza.cadProject.cCadProjectConnect), not
// part of this product's sources.
namespace Belmeza.cadProject
{
    public static partial class cCadProjectConnect
    {
        #region methods

        public static ICadProject iCadProject { get; } = new cCadProjectStandIn();

        #endregion
    }
}
