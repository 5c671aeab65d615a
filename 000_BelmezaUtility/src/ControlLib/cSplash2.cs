using System;
using System.Drawing;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>
  /// Start-up splash window: a small borderless window with the program name, shown while a main
  /// window builds itself and closed by stopSplash (or after maxSeconds at the latest).
  /// </summary>
  public static partial class cSplash2 {
    private static Form _splash;
    private static Timer _timer;

    #region *** Methods ***
    /// <summary>
    /// Shows the splash.
    /// </summary>
    /// <param name="screenIndex">screen to show it on, -1 = primary screen</param>
    /// <param name="maxSeconds">the splash closes itself after this many seconds</param>
    /// <param name="borderWidth">width of the coloured frame in pixels</param>
    /// <param name="frameColor">colour of the frame</param>
    public static void startSplash(int screenIndex, int maxSeconds, int borderWidth, Color frameColor) {
      stopSplash();
      Screen[] screens = Screen.AllScreens;
      Screen screen = (screenIndex >= 0 && screenIndex < screens.Length) ? screens[screenIndex] : Screen.PrimaryScreen;
      _splash = new Form {
        FormBorderStyle = FormBorderStyle.None,
        ShowInTaskbar = false,
        StartPosition = FormStartPosition.Manual,
        Size = new Size(360, 120),
        BackColor = frameColor,
        Padding = new Padding(borderWidth),
        TopMost = true
      };
      _splash.Location = new Point(screen.WorkingArea.Left + (screen.WorkingArea.Width - _splash.Width) / 2,
                                   screen.WorkingArea.Top + (screen.WorkingArea.Height - _splash.Height) / 2);
      _splash.Controls.Add(new Label {
        Dock = DockStyle.Fill,
        BackColor = Color.White,
        TextAlign = ContentAlignment.MiddleCenter,
        Font = new Font(FontFamily.GenericSansSerif, 14f),
        Text = Application.ProductName
      });
      _timer = new Timer { Interval = Math.Max(1, maxSeconds) * 1000 };
      _timer.Tick += (s, e) => stopSplash();
      _timer.Start();
      _splash.Show();
      _splash.Refresh();
    }

    /// <summary>Closes the splash if it is shown.</summary>
    public static void stopSplash() {
      if(_timer != null) {
        _timer.Stop();
        _timer.Dispose();
        _timer = null;
      }
      if(_splash != null) {
        _splash.Close();
        _splash.Dispose();
        _splash = null;
      }
    }
    #endregion
  }
}
