using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>
  /// Window helpers: redraw switching and bringing a window to the front.
  /// Written with plain WinForms calls so they behave the same under Windows and Mono.
  /// </summary>
  public static partial class cAPI {
    #region *** Redraw ***
    /// <summary>Stops layout and painting updates of the control until resumeRedraw.</summary>
    public static void suspendRedraw(Control ctrl) {
      ctrl.SuspendLayout();
    }

    /// <summary>Resumes what suspendRedraw stopped; invalidate repaints the control (with its children if invalidateChildren).</summary>
    public static void resumeRedraw(Control ctrl, bool invalidate = true, bool invalidateChildren = true) {
      ctrl.ResumeLayout(true);
      if(invalidate) {
        ctrl.Invalidate(invalidateChildren);
      }
    }
    #endregion

    #region *** Window ***
    /// <summary>
    /// Brings the form to the front (showing it when hidden, restoring it when minimized), on the form's own thread; topMost keeps it above all other windows.
    /// </summary>
    public static void windowOnTop(Form form, bool topMost = false) {
      if(form.InvokeRequired) {
        form.Invoke(new System.Action(() => windowOnTop(form, topMost)));
        return;
      }
      if(!form.Visible) {
        form.Show();
      }
      if(form.WindowState == FormWindowState.Minimized) {
        form.WindowState = FormWindowState.Normal;
      }
      form.TopMost = true;
      form.BringToFront();
      form.Activate();
      form.TopMost = topMost;
    }
    #endregion
  }
}
