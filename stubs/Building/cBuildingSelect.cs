// Stand-in for the building picker (Belmeza.Building.cBuildingSelect), not part of this product's
// sources: shows a window naming the picker and the building it was given, and returns that building.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Building
{
    public static class cBuildingSelect
    {
        /// <summary>Returns the building id it is given.</summary>
        public static int selectBuildingId(IWin32Window owner, int currentId)
        {
            cStandIn.showToolForm(owner, "Building selection (buildId " + currentId + ")");
            return currentId;
        }
    }
}
