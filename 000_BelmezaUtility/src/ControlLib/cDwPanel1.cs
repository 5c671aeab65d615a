using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>Plain container panel of the framework (designer container).</summary>
  public partial class cDwPanel1 : Panel {
    public cDwPanel1() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.Name = "cDwPanel1";
      this.ResumeLayout(false);
    }
  }
}
