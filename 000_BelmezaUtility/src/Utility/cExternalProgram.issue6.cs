using System.Diagnostics;

namespace Belmeza.Utility
{
    public static partial class cExternalProgram
    {
        /// <summary>Starts the program (or opens the document or address) with the arguments; returns the process, if one was started.</summary>
        public static Process start(string fileName, string arguments)
        {
            return Process.Start(new ProcessStartInfo(fileName, arguments ?? "") { UseShellExecute = true });
        }
    }
}
