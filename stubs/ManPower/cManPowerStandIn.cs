// Stand-in for the man power module (Belmeza.ManPower), not part of this product's sources:
// creates the stand-in panel.
namespace Belmeza.ManPower
{
    public partial class cManPowerStandIn : IManPower
    {
        #region methods

        public IPanelManPower createPanelManPower()
        {
            return new cPanelManPower();
        }

        #endregion
    }
}
