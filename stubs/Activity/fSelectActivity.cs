// Stand-in for the activity picker (Belmeza.Activity.fSelectActivity), not part of this product's
// sources: shows a window naming the picker and what it was asked for, and returns the id it is given.
using System.Windows.Forms;
using Belmeza.StandIn;
using Belmeza.Utility.Basics;

namespace Belmeza.Activity
{
    public static class fSelectActivity
    {
        /// <summary>Returns the id it is given.</summary>
        public static int selectActivityObject(IWin32Window owner, int currentId, objectT objectType)
        {
            cStandIn.showToolForm(owner, "Activity selection (" + objectType + " " + currentId + ")");
            return currentId;
        }
    }
}
