using System;
using System.Windows.Forms;
using Belmeza.Event.Validation;
using Belmeza.Utility;

namespace Belmeza.Examples
{
    /// <summary>
    /// Opens the event validation dialog for the company whose id is given on the command line, as a
    /// host module of the larger product does: dw is started as Program.Main starts it, then the
    /// external interface IEventValidation is asked for the dialog.
    /// </summary>
    static class EventValidationHost
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length != 1 || !int.TryParse(args[0], out int companyId))
            {
                Console.Error.WriteLine("usage: EventValidationHost.exe COMPANY_ID");
                return 2;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            dw.openDb("whDb");
            dw.login();
            dw.startModule = dw.startModuleT.mainProduct;

            cEventValidation.createIEventValidation().showEventByCompany(null, companyId);
            return 0;
        }
    }
}
