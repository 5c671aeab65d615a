// Stand-in for the activity picker (Belmeza.Activity.fSelectActivity), not part of this product's
// sources: shows a window naming the picker and what it was asked for; nothing is picked.
using System.Windows.Forms;
using Belmeza.StandIn;
using Belmeza.Utility.Basics;

namespace Belmeza.Activity
{
    public static class fSelectActivity
    {
        /// <summary>Returns the picked id: -1, the stand-in picks nothing.</summary>
        public static int selectActivityObject(IWin32Window owner, int currentId, objectT objectType)
        {
            cStandIn.showToolForm(owner, "Activity selection (" + objectType + " " + currentId + ")");
            return -1;
        }
    }
}
