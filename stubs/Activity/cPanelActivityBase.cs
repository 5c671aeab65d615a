// Stand-in for the Activity module's panel base (Belmeza.Activity.cPanelActivityBase), not part of
// this product's sources. Only the member the event validation calls: the handler it hands to the
// attribute administration for the usage query of the event attributes. No business logic.
using System;
using Belmeza.Utility.Attributes;

namespace Belmeza.Activity
{
    public partial class cPanelActivityBase
    {
        /// <summary>
        /// Usage query of the activity event attributes for the attribute administration; the
        /// Activity module is not part of this product, so the stand-in has no query to give.
        /// </summary>
        public static void mmiActivityEventAttribute_prepareUsageQuery(object sender, attributeUsageEventArgs e)
        {
            throw new NotSupportedException("Activity module stand-in: no attribute usage query for " + e.queryLevel);
        }
    }
}
