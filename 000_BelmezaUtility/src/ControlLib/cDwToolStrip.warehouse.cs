using System;
using System.Drawing;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  public partial class cDwToolStrip {
    #region *** Overrides ***
    /// <summary>
    /// The strip is as high as its highest shown item (Mono's layout measures the items at their
    /// current height, so the strip would neither grow for large images nor shrink back).
    /// </summary>
    public override Size GetPreferredSize(Size proposedSize) {
      Size size = base.GetPreferredSize(proposedSize);
      int height = 0;
      foreach(ToolStripItem item in Items) {
        if(item.Available) {
          height = Math.Max(height, item.GetPreferredSize(Size.Empty).Height + item.Margin.Vertical + Padding.Vertical);
        }
      }
      if(height > 0) {
        size.Height = height;
      }
      return size;
    }

    /// <summary>In a tool strip panel the strip takes its preferred height itself (Mono's panel rows only set the width).</summary>
    protected override void OnLayout(LayoutEventArgs e) {
      base.OnLayout(e);
      if(AutoSize && Parent is ToolStripPanel) {
        int height = GetPreferredSize(Size.Empty).Height;
        if(height != Height) {
          Height = height;
        }
      }
    }
    #endregion
  }
}
