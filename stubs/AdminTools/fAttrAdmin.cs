// Stand-in for the separate attribute administration tool (Belmeza.Utility.Attributes.fAttrAdmin),
// not part of this product's sources: the menu item only starts it; the stand-in shows a window
// naming the tool. No business logic; whether it may be used rests on the user's right.
using System;
using System.Windows.Forms;
using Belmeza.StandIn;
using Belmeza.Utility.Basics;

namespace Belmeza.Utility.Attributes
{
    public static partial class fAttrAdmin
    {
        #region methods

        /// <summary>right id (table tUserRight) of the attribute administration</summary>
        private const int rightAttrAdmin = 1001;

        /// <summary>
        /// Whether the user may administer attributes: with the edit right of the attribute administration.
        /// </summary>
        public static bool allowAdmin()
        {
            return dw.userRights().hasUserRight(rightAttrAdmin, rightsT.edit);
        }

        public static void start(IWin32Window owner, attrLevelT level, EventHandler<attributeUsageEventArgs> prepareUsageQuery, bool usage)
        {
            cStandIn.showToolForm(owner, "Attribute administration (" + level + ")");
        }

        #endregion
    }
}
