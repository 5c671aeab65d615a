/*
 * A WinForms menu strip whose construction only sets its control name, adding no other behaviour.
 */
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>Menu strip of the framework.</summary>
  public partial class cDwMenuStrip : MenuStrip {
    public cDwMenuStrip() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.Name = "cDwMenuStrip";
      this.ResumeLayout(false);
    }
  }
}
