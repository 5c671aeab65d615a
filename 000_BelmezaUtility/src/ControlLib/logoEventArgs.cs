using System;
using System.Drawing;

namespace Belmeza.Utility.ControlLib {
  /// <summary>The image cDwPictureBox is about to show.</summary>
  public partial class logoEventArgs : EventArgs {
    public logoEventArgs(Bitmap bmp) {
      this.bmp = bmp;
    }

    /// <summary>The image (null when there is none).</summary>
    public Bitmap bmp { get; }
  }
}
