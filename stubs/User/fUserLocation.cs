// Stand-in for the user module's location dialog (Belmeza.User.fUserLocation), not part of this
// product's sources: shows which dialog it stands for.
using System;
using System.Drawing;
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.User
{
    public static class fUserLocation
    {
        /// <summary>
        /// Opens the location / out-of-office / do-not-disturb dialog; onChanged runs after it.
        /// </summary>
        public static void start(Control owner, Point screenLocation, Color backColor, Color foreColor, Action onChanged)
        {
            cStandIn.showToolForm(owner, "User location");
            onChanged?.Invoke();
        }
    }
}
