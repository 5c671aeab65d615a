// Stand-in for the process manual module (Belmeza.PM), not part of this product's sources: creates
// the stand-in panels.
namespace Belmeza.PM
{
    public partial class cPMStandIn : IPM
    {
        #region methods

        public IPanelPM createPanelPM()
        {
            return new cPanelPM();
        }

        #endregion
    }
}
