// Stand-in for the separate admin tool fVariable (Belmeza.Utility.Attributes), not part of this product's sources: the menu item
// only starts it; the stand-in shows a window naming the tool. No business logic.
using System.Windows.Forms;
using Belmeza.Database;
using Belmeza.StandIn;

namespace Belmeza.Utility.Attributes
{
    public static partial class fVariable
    {
        #region methods

        public static void openForm(IWin32Window owner, cWhDb db, string tableName, bool readOnly)
        {
            cStandIn.showToolForm(owner, "Variables (" + tableName + ")");
        }

        #endregion
    }
}
