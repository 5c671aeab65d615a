using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>Container panel of the framework that can place a control next to another one.</summary>
  public partial class cDwPanel2 : Panel {
    public cDwPanel2() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.Name = "cDwPanel2";
      this.ResumeLayout(false);
    }

    /// <summary>Adds newCtrl to the parent of refCtrl, next to it (before = at refCtrl's child index).</summary>
    public void insertControl(Control newCtrl, Control refCtrl, bool before) {
      cDwPanel.insertBeside(newCtrl, refCtrl, before);
    }
  }
}
