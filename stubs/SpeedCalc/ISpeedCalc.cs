// Interface of the SpeedCalc module's connector (Belmeza.SpeedCalc), not part of this product's
// sources.
using System.Windows.Forms;

namespace Belmeza.SpeedCalc
{
    public partial interface ISpeedCalc
    {
        #region members

        void runCSVMultiImport(IWin32Window owner);

        #endregion
    }
}
