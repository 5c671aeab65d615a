namespace Belmeza.Utility.ControlLib {
  /// <summary>Window holding a panel taken out of its main window (undocked).</summary>
  public partial class fUndock : fDwForm {
    public fUndock() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.Name = "fUndock";
      this.ShowInTaskbar = false;
      this.ResumeLayout(false);
    }

    /// <summary>Closes the window because the program ends (the panel goes with it).</summary>
    public void closeApplication() {
      Close();
    }
  }
}
