using Belmeza.StandIn;

namespace Belmeza.Utility.ControlLib
{
    /// <summary>
    /// Shows addresses on a map. The map service is an outside program not available here: a
    /// window names the address it was asked to show.
    /// </summary>
    public static class cDwMapsButton
    {
        /// <summary>Shows the address of the person (or, with -1, of the company) on a map.</summary>
        public static void locateByPerson(int companyId, int personId)
        {
            cStandIn.showToolForm(null, "Maps (not available): company " + companyId + ", person " + personId);
        }
    }
}
