// Stand-in for the address module's company and person pickers (Belmeza.Address.fCopyContact), not
// part of this product's sources: they show a window naming the picker; nothing is picked.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Address
{
    public static partial class fCopyContact
    {
        /// <summary>Returns the picked company id: -1, the stand-in picks nothing.</summary>
        public static int selectCompanyID(IWin32Window owner)
        {
            cStandIn.showToolForm(owner, "Company selection");
            return -1;
        }

        /// <summary>Returns the picked person id: -1, the stand-in picks nothing.</summary>
        public static int selectPersonID(IWin32Window owner, string viewName, int companyId)
        {
            cStandIn.showToolForm(owner, "Person selection (" + viewName + ", companyId " + companyId + ")");
            return -1;
        }
    }
}
