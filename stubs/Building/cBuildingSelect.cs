// Stand-in for the building picker (Belmeza.Building.cBuildingSelect), not part of this product's
// sources: shows a window naming the picker and the building it was given; nothing is picked.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Building
{
    public static class cBuildingSelect
    {
        /// <summary>Returns the picked building id: -1, the stand-in picks nothing.</summary>
        public static int selectBuildingId(IWin32Window owner, int currentId)
        {
            cStandIn.showToolForm(owner, "Building selection (buildId " + currentId + ")");
            return -1;
        }
    }
}
