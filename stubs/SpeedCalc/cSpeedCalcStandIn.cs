// Stand-in for the SpeedCalc module (Belmeza.SpeedCalc), not part of this product's sources: its
// tools show a window naming them. No business logic.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.SpeedCalc
{
    public partial class cSpeedCalcStandIn : ISpeedCalc
    {
        #region methods

        public void runCSVMultiImport(IWin32Window owner)
        {
            cStandIn.showToolForm(owner, "SpeedCalc CSV multi import");
        }

        #endregion
    }
}
