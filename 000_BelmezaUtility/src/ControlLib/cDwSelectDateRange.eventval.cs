using System;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>
  /// Mono's DateTimePicker raises no ValueChanged when its check box is ticked or cleared (a date
  /// set or emptied), so the check state of a picker is compared after each mouse or key release
  /// and a change is passed on as a value change.
  /// </summary>
  public partial class cDwSelectDateRange {
    #region *** Fields ***
    private bool _startCheckedSeen;
    private bool _endCheckedSeen;
    #endregion

    #region *** Check box ***
    protected override void OnControlAdded(ControlEventArgs e) {
      base.OnControlAdded(e);
      if(e.Control is DateTimePicker dtp) {
        dtp.MouseUp += dtp_CheckReleased;
        dtp.KeyUp += dtp_CheckReleased;
      }
    }

    private void dtp_CheckReleased(object sender, EventArgs e) {
      DateTimePicker dtp = (DateTimePicker)sender;
      bool start = dtp == dtpStart;
      if(dtp.Checked == (start ? _startCheckedSeen : _endCheckedSeen)) {
        return;
      }
      if(start) {
        _startCheckedSeen = dtp.Checked;
      } else {
        _endCheckedSeen = dtp.Checked;
      }
      // raised after the picker has finished its own handling of the release
      BeginInvoke(new EventHandler(dtp_ValueChanged), dtp, EventArgs.Empty);
    }
    #endregion
  }
}
