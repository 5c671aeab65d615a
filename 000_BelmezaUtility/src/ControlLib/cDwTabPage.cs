using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>Tab page of the framework.</summary>
  public partial class cDwTabPage : TabPage {
    public cDwTabPage() {
      InitializeComponent();
    }

    public cDwTabPage(string text) : this() {
      Text = text;
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.Name = "cDwTabPage";
      this.ResumeLayout(false);
    }

    /// <summary>Adds a control to the page.</summary>
    public void addControl(Control c) {
      Controls.Add(c);
    }
  }
}
