/*
 * Pairs a picture box with a password TextBox: a click flips the box between masked and plain
 * text, and the box paints an eye that is struck through while the text is masked or no box is
 * linked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>Small eye symbol beside a password box: a click shows or hides the password.</summary>
  public partial class cPasswordEye : PictureBox, ISupportInitialize {
    private TextBox _txtBoxPassword;

    public cPasswordEye() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.Cursor = Cursors.Hand;
      this.Size = new Size(20, 20);
      this.Name = "cPasswordEye";
      this.ResumeLayout(false);
    }

    /// <summary>The password box whose text the eye shows or hides.</summary>
    public TextBox txtBoxPassword {
      get { return _txtBoxPassword; }
      set { _txtBoxPassword = value; Invalidate(); }
    }

    protected override void OnClick(EventArgs e) {
      base.OnClick(e);
      if(_txtBoxPassword != null) {
        _txtBoxPassword.UseSystemPasswordChar = !_txtBoxPassword.UseSystemPasswordChar;
        Invalidate();
      }
    }

    protected override void OnPaint(PaintEventArgs pe) {
      base.OnPaint(pe);
      Rectangle r = ClientRectangle;
      // The eye sits 2 px in from each side and a quarter of the height in from top and bottom: at
      // 20x20 it becomes 16x10 at (2,5), with a 5 px pupil at (7,7).
      r.Inflate(-2, -r.Height / 4);
      if(r.Width <= 0 || r.Height <= 0) {
        return;
      }
      bool hidden = _txtBoxPassword == null || _txtBoxPassword.UseSystemPasswordChar;
      pe.Graphics.DrawEllipse(SystemPens.ControlText, r);
      int d = r.Height / 2;
      pe.Graphics.FillEllipse(SystemBrushes.ControlText, r.X + (r.Width - d) / 2, r.Y + (r.Height - d) / 2, d, d);
      if(hidden) {
        pe.Graphics.DrawLine(SystemPens.ControlText, r.Left, r.Bottom, r.Right, r.Top);
      }
    }
  }
}
