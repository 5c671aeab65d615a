using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// The program's log: a text file in the temp folder, written while the log is active.
    /// </summary>
    public static partial class cErrLog
    {
        #region Types

        /// <summary>The format of the log file.</summary>
        public enum LogType { plainText }

        #endregion Types

        #region Fields

        private static readonly object _lock = new object();
        private static string _fileName;

        #endregion Fields

        #region Properties

        /// <summary>Whether the log is written.</summary>
        public static bool logActive => _fileName != null;

        /// <summary>The log files written in this run (attached to support mails).</summary>
        public static string[] traceFileNames => _fileName == null ? new string[0] : new[] { _fileName };

        #endregion Properties

        #region Methods

        /// <summary>Starts writing the log to a new file (fileName null: Belmeza_<date>.log in the temp folder).</summary>
        public static void start(string fileName, LogType type)
        {
            lock (_lock)
            {
                _fileName = fileName ?? Path.Combine(Path.GetTempPath(), "Belmeza_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log");
                File.AppendAllText(_fileName, DateTime.Now.ToString("s") + " log started" + Environment.NewLine, Encoding.UTF8);
            }
        }

        /// <summary>Writes a line to the log, if it is active.</summary>
        public static void writeLine(string fmt, params object[] args)
        {
            if (_fileName == null) return;
            string line = (args != null && args.Length > 0) ? string.Format(fmt, args) : fmt;
            lock (_lock) File.AppendAllText(_fileName, DateTime.Now.ToString("s") + " " + line + Environment.NewLine, Encoding.UTF8);
        }

        /// <summary>Opens the log file in the system's viewer.</summary>
        public static void showLog()
        {
            Process.Start(new ProcessStartInfo(_fileName) { UseShellExecute = true });
        }

        #endregion Methods
    }
}
