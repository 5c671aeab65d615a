using System;
using System.Windows.Forms;

namespace Belmeza.Utility.Basics
{
    public static partial class cDwMsg
    {
        #region Methods

        /// <summary>
        /// Writes the program's current status to the log: user, start module, memory and the open
        /// windows.
        /// </summary>
        public static void logCurrentStatus()
        {
            cErrLog.writeLine("status: user {0}, start module {1}, memory {2:N0} bytes, {3} open window(s)", dw.userName(), dw.startModule, GC.GetTotalMemory(false), Application.OpenForms.Count);
            foreach (Form f in Application.OpenForms)
            {
                cErrLog.writeLine("status: window {0} \"{1}\" visible {2}", f.GetType().FullName, f.Text, f.Visible);
            }
        }

        #endregion Methods
    }
}
