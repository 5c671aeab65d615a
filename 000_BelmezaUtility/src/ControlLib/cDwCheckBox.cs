using System;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>Check box of the framework that also takes a null (DBNull) value as indeterminate.</summary>
  public partial class cDwCheckBox : CheckBox {
    public cDwCheckBox() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.Name = "cDwCheckBox";
      this.ResumeLayout(false);
    }

    /// <summary>The state as CheckState; set with a CheckState, a bool, or null/DBNull (indeterminate).</summary>
    public object NullableCheckState {
      get { return CheckState; }
      set {
        if(value == null || value == DBNull.Value) {
          CheckState = CheckState.Indeterminate;
        } else if(value is bool b) {
          CheckState = b ? CheckState.Checked : CheckState.Unchecked;
        } else {
          CheckState = (CheckState)value;
        }
      }
    }
  }
}
