using System;
using System.Windows.Forms;
using Belmeza.Main.Portal;
using Belmeza.Utility;

namespace Belmeza.Main
{
    /// <summary>
    /// Start of the program: opens the database of the .config file, logs in the operating
    /// system's user and runs the portal in full portal mode.
    /// </summary>
    static class Program
    {
        #region fields

        /// <summary>Name of the connection string setting in the .config file.</summary>
        private const string connectionSetting = "whDb";

        #endregion

        #region methods

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            dw.openDb(connectionSetting);
            dw.login();
            dw.startModule = dw.startModuleT.mainProduct;
            Belmeza.StandIn.cStandInSelectors.register();

            var portal = new fPortal();
            dw.startForm = portal;
            Application.Run(portal);
        }

        #endregion
    }
}
