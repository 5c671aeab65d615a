using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// The program's messages to the user. Each message is shown in a message box and kept in
    /// <see cref="messages"/>; while <see cref="autoAnswer"/> is set (by a test), no box is shown and
    /// questions get that answer.
    /// </summary>
    public static partial class cDwMsg
    {
        #region Types

        /// <summary>One message as the user saw it.</summary>
        public class cMessage
        {
            public MessageBoxIcon kind;
            public string text;
            public Exception exception;
            public override string ToString() => kind + ": " + text;
        }

        #endregion Types

        #region Fields

        private static readonly Exception _noErrorException = new cDwNoErrorException();

        #endregion Fields

        #region Properties

        /// <summary>The messages shown since the start (or since a test cleared them).</summary>
        public static List<cMessage> messages { get; } = new List<cMessage>();

        /// <summary>When set, no message box is shown and every question gets this answer.</summary>
        public static DialogResult? autoAnswer { get; set; }

        /// <summary>A "silent" exception: thrown after the user was told, error() ignores it.</summary>
        public static Exception noErrorException => _noErrorException;

        #endregion Properties

        #region Methods

        public static void error(string msg) => show(null, MessageBoxIcon.Error, msg, null, null);

        public static void error(string msg, Exception ex) => show(null, MessageBoxIcon.Error, msg, ex, null);

        public static void error(string msg, Exception ex, params object[] args) => show(null, MessageBoxIcon.Error, msg, ex, args);

        public static void error(string fmt, params object[] args) => show(null, MessageBoxIcon.Error, fmt, null, args);

        public static void error(IWin32Window owner, string msg, Exception ex) => show(owner, MessageBoxIcon.Error, msg, ex, null);

        public static void info(string fmt, params object[] args) => show(null, MessageBoxIcon.Information, fmt, null, args);

        public static void info(IWin32Window owner, string fmt, params object[] args) => show(owner, MessageBoxIcon.Information, fmt, null, args);

        public static void warning(string fmt, params object[] args) => show(null, MessageBoxIcon.Warning, fmt, null, args);

        public static void warning(IWin32Window owner, string fmt, params object[] args) => show(owner, MessageBoxIcon.Warning, fmt, null, args);

        /// <summary>Asks a question with the given buttons and returns the answer.</summary>
        public static DialogResult question(IWin32Window owner, MessageBoxButtons buttons, string fmt, params object[] args)
            => show(owner, MessageBoxIcon.Question, fmt, null, args, buttons);

        /// <summary>Asks a question with the given buttons and returns the answer.</summary>
        public static DialogResult question(string fmt, MessageBoxButtons buttons, params object[] args)
            => show(null, MessageBoxIcon.Question, fmt, null, args, buttons);

        /// <summary>Warns with the given buttons and returns the answer.</summary>
        public static DialogResult warning(string fmt, MessageBoxButtons buttons, params object[] args)
            => show(null, MessageBoxIcon.Warning, fmt, null, args, buttons);

        /// <summary>Warns about an exception with the given buttons and returns the answer.</summary>
        public static DialogResult warning(IWin32Window owner, string fmt, Exception ex, MessageBoxButtons buttons, params object[] args)
            => show(owner, MessageBoxIcon.Warning, fmt, ex, args, buttons);

        /// <summary>Warns about an exception.</summary>
        public static void warning(IWin32Window owner, string fmt, Exception ex) => show(owner, MessageBoxIcon.Warning, fmt, ex, null);

        /// <summary>Warns about an exception.</summary>
        public static void warning(string fmt, Exception ex) => show(null, MessageBoxIcon.Warning, fmt, ex, null);

        private static DialogResult show(IWin32Window owner, MessageBoxIcon kind, string fmt, Exception ex, object[] args,
            MessageBoxButtons buttons = MessageBoxButtons.OK)
        {
            if (ex == _noErrorException) return DialogResult.None;
            string text = (args != null && args.Length > 0) ? string.Format(fmt ?? "", args) : fmt;
            if (ex != null) text += Environment.NewLine + Environment.NewLine + ex.Message;
            lock (messages) messages.Add(new cMessage { kind = kind, text = text, exception = ex });
            cErrLog.writeLine("{0}: {1}", kind, text);
            if (ex != null) cErrLog.writeLine(ex.ToString());
            if (autoAnswer.HasValue) return autoAnswer.Value;
            return owner == null
                ? MessageBox.Show(text, Application.ProductName, buttons, kind)
                : MessageBox.Show(owner, text, Application.ProductName, buttons, kind);
        }

        /// <summary>Writes a line to the log.</summary>
        public static void writeLine(string fmt, params object[] args) => cErrLog.writeLine(fmt, args);

        /// <summary>Writes a text and the exception's stack trace to the log.</summary>
        public static void writeStackTrace(string msg, Exception ex) => cErrLog.writeLine("{0}: {1}", msg, ex);

        #endregion Methods
    }
}
