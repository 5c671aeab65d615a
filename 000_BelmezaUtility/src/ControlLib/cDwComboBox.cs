using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>Combo box of the framework: Value is the selected value of a bound list, else the selected index.</summary>
  public partial class cDwComboBox : ComboBox {
    public cDwComboBox() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.Name = "cDwComboBox";
      this.ResumeLayout(false);
    }

    /// <summary>Enabled state (the framework's lower-case form).</summary>
    public bool enabled {
      get { return Enabled; }
      set { Enabled = value; }
    }

    /// <summary>Selected value (bound list with ValueMember) or selected index; -1 = none.</summary>
    public int Value {
      get { return isBound ? (SelectedValue is int v ? v : -1) : SelectedIndex; }
      set {
        if(isBound) {
          SelectedValue = value;
        } else if(value < Items.Count) {
          SelectedIndex = value;
        }
      }
    }

    private bool isBound => DataSource != null && !string.IsNullOrEmpty(ValueMember);
  }
}
