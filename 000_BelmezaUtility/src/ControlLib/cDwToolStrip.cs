using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>Tool strip of the framework.</summary>
  public partial class cDwToolStrip : ToolStrip {
    public cDwToolStrip() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.Name = "cDwToolStrip";
      this.ResumeLayout(false);
    }

    /// <summary>Hides leading, trailing and doubled separators.</summary>
    public void hideSeparators() {
      cDwToolStripMenuItem.hideSeparators(Items);
    }
  }
}
