using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>
  /// Group box of the framework used as an option group: CurrentSelection is the Tag of the checked
  /// radio button inside (null = none checked); dataType tells the type of those values.
  /// </summary>
  public partial class cDwGroupBox : GroupBox {
    public cDwGroupBox() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.Name = "cDwGroupBox";
      this.ResumeLayout(false);
    }

    /// <summary>The type of the option values.</summary>
    public dataTypeT dataType { get; set; }

    /// <summary>Tag of the checked radio button; set checks the button with that Tag (null unchecks all).</summary>
    public object CurrentSelection {
      get {
        foreach(Control c in Controls) {
          if(c is RadioButton rb && rb.Checked) {
            return rb.Tag;
          }
        }
        return null;
      }
      set {
        foreach(Control c in Controls) {
          if(c is RadioButton rb) {
            rb.Checked = value != null && value.Equals(rb.Tag);
          }
        }
      }
    }
  }
}
