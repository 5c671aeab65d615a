// Stand-in for the file interchange module (Belmeza.crosscom), not part of this product's sources:
// its import shows a window naming it. No business logic.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.crosscom
{
    public partial class cCrosscomStandIn : ICrosscom
    {
        #region methods

        public void importFiles(IWin32Window owner)
        {
            cStandIn.showToolForm(owner, "File interchange import");
        }

        #endregion
    }
}
