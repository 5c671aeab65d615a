/*
 * Starts four named worker threads that each hand a counter string to cSwitchPanel.mainInvoke over
 * and over for 120 seconds, using an empty print callback. The four threads run at the same time.
 * testInvoke returns right after starting them, and each thread copies the caller's UI culture.
 */
using System;
using System.Threading;

using Belmeza.Utility.Basics;

namespace Belmeza.Main.Main {

  internal class cTestInvoke {

    internal static void testInvoke() {
      var threadA = new Thread(startThread) {
        Name = "testA",
        CurrentUICulture = Thread.CurrentThread.CurrentUICulture
      };
      // The int is boxed as the thread argument and cast back in startThread, so any non-int
      // argument would throw there. New threads are foreground, so they keep the process alive
      // until their loops end.
      threadA.Start(10);

      var threadB = new Thread(startThread) {
        Name = "testB",
        CurrentUICulture = Thread.CurrentThread.CurrentUICulture
      };
      threadB.Start(15);

      var threadC = new Thread(startThread) {
        Name = "testC",
        CurrentUICulture = Thread.CurrentThread.CurrentUICulture
      };
      threadC.Start(20);

      var threadD = new Thread(startThread) {
        Name = "testD",
        CurrentUICulture = Thread.CurrentThread.CurrentUICulture
      };
      threadD.Start(25);
    }

    private static void startThread(object oWait) {
      cDwMsg.logThread();

      DateTime startTime = DateTime.Now;
      int cnt = 0;
      int sleepms = (int)oWait;

      // The elapsed time comes from the wall clock, so changing the system clock changes how long
      // the loop runs.
      while ((DateTime.Now - startTime).TotalSeconds < 120) {
        string s = $"{Thread.CurrentThread.Name}: {cnt++}";
        cSwitchPanel.mainInvoke(new cSwitchPanel.dlgCallByString(print), new object[] { s });
      }
    }

    private static void print(string s) {
    }
  }
}
