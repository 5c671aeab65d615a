// Stand-in for the telephony dial dialog over Windows TAPI (Belmeza.Utility.Tapi3.fDwTapi3), an
// outside program not available here: shows a window naming the number and the contact.
using Belmeza.StandIn;

namespace Belmeza.Utility.Tapi3
{
    public static class fDwTapi3
    {
        /// <summary>Dials the number.</summary>
        public static void openTapi3(string phone, string name, int companyId, int personId)
        {
            cStandIn.showToolForm(null, "Telephony: dial " + phone + " (" + name + ", company " + companyId + ", person " + personId + ")");
        }
    }
}
