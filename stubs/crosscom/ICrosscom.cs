// Interface of the file interchange module's connector (Belmeza.crosscom), not part of this
// product's sources.
using System.Windows.Forms;

namespace Belmeza.crosscom
{
    public partial interface ICrosscom
    {
        #region members

        void importFiles(IWin32Window owner);

        #endregion
    }
}
