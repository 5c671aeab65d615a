using System;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>
  /// Mono's DataGrid takes the focus when the row filter of its view changes, so after each typed
  /// character the filter text box gets the focus back and the typing goes on in the filter.
  /// </summary>
  public partial class cGrdFilter {
    #region *** Fields ***
    private bool _typing;
    #endregion

    #region *** Focus ***
    protected override void OnControlAdded(ControlEventArgs e) {
      base.OnControlAdded(e);
      if(e.Control is TextBox txt) {
        txt.KeyDown += (s, a) => _typing = true;
        txt.KeyUp += (s, a) => _typing = false;
        // subscribed after the filter's own handler, so it runs once the filter is applied
        txt.TextChanged += txtFilter_keepFocus;
        // the rows a filter brings back do not always change the grid's current cell, so the grid checks its current row here
        txt.TextChanged += (s, a) => _grid?.checkCurrentRow();
      }
    }

    private void txtFilter_keepFocus(object sender, EventArgs e) {
      TextBox txt = (TextBox)sender;
      if(_typing && !txt.Focused) {
        txt.Focus();
      }
    }
    #endregion
  }
}
