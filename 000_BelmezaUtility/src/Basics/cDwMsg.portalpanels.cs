using System.Threading;

namespace Belmeza.Utility.Basics
{
    public static partial class cDwMsg
    {
        /// <summary>Writes the current thread's name and id to the log, so its later lines can be told apart.</summary>
        public static void logThread()
        {
            cErrLog.writeLine("thread {0} (id {1}) started", Thread.CurrentThread.Name, Thread.CurrentThread.ManagedThreadId);
        }
    }
}
