// Interface of the man power module's connector (Belmeza.ManPower), not part of this product's
// sources.
namespace Belmeza.ManPower
{
    public partial interface IManPower
    {
        #region members

        IPanelManPower createPanelManPower();

        #endregion
    }
}
