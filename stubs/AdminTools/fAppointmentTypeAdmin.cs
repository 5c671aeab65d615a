// Stand-in for the separate admin tool fAppointmentTypeAdmin (Belmeza.Utility.Appointments), not part of this product's sources: the menu item
// only starts it; the stand-in shows a window naming the tool. No business logic.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Utility.Appointments
{
    public static class fAppointmentTypeAdmin
    {
        /// <summary>Whether the tool may be opened: the stand-in only shows its name, so always.</summary>
        public static bool allowAdmin() => true;

        public static void start(IWin32Window owner)
        {
            cStandIn.showToolForm(owner, "Appointment types");
        }
    }
}
