using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>
  /// Base form of the program: remembers its position, lets the panels on it save their state
  /// when it closes, and offers the show/hide/wait helpers the windows use.
  /// </summary>
  public partial class fDwForm : Form {
    #region *** Fields ***
    /// <summary>Help topic of the form (form name by default).</summary>
    protected string _helpTopic;
    private bool _saveFormPosition;
    private int _waitCount;
    #endregion

    #region *** Construction ***
    public fDwForm() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Name = "fDwForm";
      this.ResumeLayout(false);
    }
    #endregion

    #region *** Properties ***
    /// <summary>The smallest client area the user can size the window to.</summary>
    public Size minimumClientSize {
      get { return MinimumSize.IsEmpty ? Size.Empty : MinimumSize - (Size - ClientSize); }
      set { MinimumSize = (value.Width <= 0 || value.Height <= 0) ? Size.Empty : SizeFromClientSize(value); }
    }

    /// <summary>When set, the window position and size are restored on load and saved on close (per user setting).</summary>
    public bool saveFormPosition {
      get { return _saveFormPosition; }
      set { _saveFormPosition = value; }
    }

    private string positionKey => "form." + Name;
    #endregion

    #region *** Virtual members for derived forms ***
    /// <summary>The module name under which the licence of this window is checked.</summary>
    public virtual string licenseModule() {
      return Name;
    }

    /// <summary>A call a host hands to the window; a form that takes such calls overrides it.</summary>
    public virtual object specialCallback(object o) {
      throw new NotSupportedException(GetType().Name + " takes no special callback");
    }
    #endregion

    #region *** Methods ***
    /// <summary>In a remote desktop session the window uses the plain system colour (no gradients over the line).</summary>
    public void rdpBackColor() {
      if(SystemInformation.TerminalServerSession) {
        BackColor = SystemColors.Control;
      }
    }

    /// <summary>Brings the window to the front without leaving it topmost unless topMost is given.</summary>
    public void windowOnTop(bool topMost = false) {
      cAPI.windowOnTop(this, topMost);
    }

    /// <summary>true: shows, restores and raises the window; false: hides it.</summary>
    public void showWindow(bool wait) {
      if(wait) {
        Show();
        windowOnTop(false);
      } else {
        Hide();
      }
    }

    /// <summary>Shows the wait cursor until the matching endWait.</summary>
    public void wait() {
      _waitCount++;
      UseWaitCursor = true;
      Cursor = Cursors.WaitCursor;
    }

    /// <summary>Ends one wait(); showMessages lets pending window messages (paint, input) run at once.</summary>
    public void endWait(bool showMessages) {
      if(_waitCount > 0) {
        _waitCount--;
      }
      if(_waitCount == 0) {
        UseWaitCursor = false;
        Cursor = Cursors.Default;
      }
      if(showMessages) {
        Application.DoEvents();
      }
    }

    /// <summary>
    /// Adds newCtrl to the parent of refCtrl, next to it: before = in front of refCtrl (its child index), else just behind it.
    /// </summary>
    public void insertControl(Control newCtrl, Control refCtrl, bool before) {
      cDwPanel.insertBeside(newCtrl, refCtrl, before);
    }
    #endregion

    #region *** Overrides ***
    protected override void OnLoad(EventArgs e) {
      if(_saveFormPosition && !DesignMode) {
        restorePosition();
      }
      base.OnLoad(e);
    }

    protected override void OnFormClosing(FormClosingEventArgs e) {
      base.OnFormClosing(e);
      if(e.Cancel) {
        return;
      }
      foreach(Control c in Controls) {
        cDwPanel.callFormClosing(c);
      }
      if(_saveFormPosition && !DesignMode) {
        savePosition();
      }
    }
    #endregion

    #region *** Position ***
    private void restorePosition() {
      string s = cDwLayout.get(positionKey);
      if(string.IsNullOrEmpty(s)) {
        return;
      }
      string[] p = s.Split(';');
      if(p.Length < 5) {
        return;
      }
      var bounds = new Rectangle(int.Parse(p[0], CultureInfo.InvariantCulture), int.Parse(p[1], CultureInfo.InvariantCulture),
                                 int.Parse(p[2], CultureInfo.InvariantCulture), int.Parse(p[3], CultureInfo.InvariantCulture));
      // Only a position that is still on one of the screens is taken over.
      foreach(Screen screen in Screen.AllScreens) {
        if(screen.WorkingArea.IntersectsWith(bounds)) {
          StartPosition = FormStartPosition.Manual;
          Bounds = bounds;
          break;
        }
      }
      if(p[4] == "1") {
        WindowState = FormWindowState.Maximized;
      }
    }

    private void savePosition() {
      Rectangle b = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
      cDwLayout.set(positionKey, string.Format(CultureInfo.InvariantCulture, "{0};{1};{2};{3};{4}",
        b.X, b.Y, b.Width, b.Height, WindowState == FormWindowState.Maximized ? 1 : 0));
    }
    #endregion
  }
}
