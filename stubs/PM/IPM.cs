// Interface of the process manual module's connector (Belmeza.PM), not part of this product's
// sources.
namespace Belmeza.PM
{
    public partial interface IPM
    {
        #region members

        IPanelPM createPanelPM();

        #endregion
    }
}
