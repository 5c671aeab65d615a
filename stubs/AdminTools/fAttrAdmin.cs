// Stand-in for the separate attribute administration tool (Belmeza.Utility.Attributes.fAttrAdmin),
// not part of this product's sources: the menu item only starts it; the stand-in shows a window
// naming the tool. No business logic; whether it may be used rests on the licence check.
using System;
using System.Windows.Forms;
using Belmeza.StandIn;
using Belmeza.Utility.Basics;

namespace Belmeza.Utility.Attributes
{
    public static partial class fAttrAdmin
    {
        #region methods

        /// <summary>
        /// Whether the user may administer attributes: with the attribute licence.
        /// </summary>
        public static bool allowAdmin()
        {
            return dw.checkLic(licenseT.dw_attributesVariables);
        }

        public static void start(IWin32Window owner, attrLevelT level, EventHandler<attributeUsageEventArgs> prepareUsageQuery, bool usage)
        {
            cStandIn.showToolForm(owner, "Attribute administration (" + level + ")");
        }

        #endregion
    }
}
