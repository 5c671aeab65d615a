// Stand-in for the PM module's portal access (Belmeza.PM.cPanelPortalPM), not part of this
// product's sources: shows a window naming the module and the record it was asked to show.
// No business logic.
using Belmeza.StandIn;
using Belmeza.Utility.Basics;

namespace Belmeza.PM
{
    public static class cPanelPortalPM
    {
        /// <summary>Shows the PM record.</summary>
        public static void showPM(sIdOt idOt)
        {
            cStandIn.showToolForm(null, "PM: " + idOt.ot + " " + idOt.id);
        }
    }
}
