// Stand-in for the address module's usage dialog (Belmeza.Address.Searching.fUsedCompany), not part
// of this product's sources: shows a window naming the dialog and the addresses it was asked for.
// No business logic.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Address.Searching
{
    public static class fUsedCompany
    {
        #region methods

        /// <summary>Shows where the companies are used.</summary>
        public static void startUsedCompany(Control owner, int[] companyIds)
        {
            cStandIn.showToolForm(owner, "Address usage: company " + string.Join(", ", companyIds));
        }

        /// <summary>Shows where the persons are used.</summary>
        public static void startUsedPerson(Control owner, int[] personIds)
        {
            cStandIn.showToolForm(owner, "Address usage: person " + string.Join(", ", personIds));
        }

        #endregion
    }
}
