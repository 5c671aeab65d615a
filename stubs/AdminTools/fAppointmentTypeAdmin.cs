// Stand-in for the separate admin tool fAppointmentTypeAdmin (Belmeza.Utility.Appointments), not part of this product's sources: the menu item
// only starts it; the stand-in shows a window naming the tool. No business logic.
using System.Windows.Forms;
using Belmeza.StandIn;
using Belmeza.Utility.Basics;

namespace Belmeza.Utility.Appointments
{
    public static class fAppointmentTypeAdmin
    {
        /// <summary>right id (table tUserRight) of the appointment type administration</summary>
        private const int rightAppointmentTypeAdmin = 1002;

        /// <summary>Whether the user may administer appointment types: with the edit right of that administration.</summary>
        public static bool allowAdmin()
        {
            return dw.userRights().hasUserRight(rightAppointmentTypeAdmin, rightsT.edit);
        }

        public static void start(IWin32Window owner)
        {
            cStandIn.showToolForm(owner, "Appointment types");
        }
    }
}
