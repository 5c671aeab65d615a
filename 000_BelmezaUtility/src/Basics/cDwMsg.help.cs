using System;
using System.Windows.Forms;

namespace Belmeza.Utility.Basics
{
    public static partial class cDwMsg
    {
        #region Types

        /// <summary>The silent exception that ends a job without an error message (noErrorException).</summary>
        public class cDwNoErrorException : Exception
        {
            public cDwNoErrorException() : base("no error") { }
        }

        #endregion Types

        #region Methods

        /// <summary>
        /// An exception carrying a message for the user: fmt formatted with args; when fmt has no
        /// placeholder, the args follow it on lines of their own.
        /// </summary>
        public static Exception dwException(string fmt, params object[] args)
        {
            return new ApplicationException(formatMessage(fmt, args));
        }

        /// <summary>An exception carrying a message for the user (as above) and its cause.</summary>
        public static Exception dwException(string fmt, Exception inner, params object[] args)
        {
            return new ApplicationException(formatMessage(fmt, args), inner);
        }

        /// <summary>Writes a text and the exception to the log (the text is not a format).</summary>
        public static void writeLine(string msg, Exception ex) => cErrLog.writeLine("{0}: {1}", msg, ex);

        /// <summary>Shows an information with details (the detail exception's message).</summary>
        public static void info(IWin32Window owner, string msg, Exception detail) => show(owner, MessageBoxIcon.Information, msg, detail, null);

        private static string formatMessage(string fmt, object[] args)
        {
            if (args == null || args.Length == 0)
                return fmt;
            if (fmt.Contains("{0"))
                return string.Format(fmt, args);
            string lines = string.Join(Environment.NewLine, args);
            return fmt.Length == 0 ? lines : fmt + Environment.NewLine + lines;
        }

        #endregion Methods
    }
}
