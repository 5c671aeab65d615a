using System;
using System.Drawing;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>Button showing a colour; a click lets the user choose another one.</summary>
  public partial class cDwColorButton : Button {
    public cDwColorButton() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.Name = "cDwColorButton";
      this.ResumeLayout(false);
    }

    /// <summary>The chosen colour.</summary>
    public Color SelectedColor {
      get { return BackColor; }
      set { BackColor = value; }
    }

    /// <summary>The chosen colour as ARGB value.</summary>
    public int SelectedArgb {
      get { return BackColor.ToArgb(); }
      set { BackColor = Color.FromArgb(value); }
    }

    protected override void OnClick(EventArgs e) {
      base.OnClick(e);
      using(var dialog = new ColorDialog { Color = SelectedColor }) {
        if(dialog.ShowDialog(FindForm()) == DialogResult.OK) {
          SelectedColor = dialog.Color;
        }
      }
    }
  }
}
