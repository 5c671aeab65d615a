using System.Globalization;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>Splitter that remembers its position per user (restoreSettings / saveSettings).</summary>
  public partial class cDwSplitter : Splitter {
    private string _settingKey;

    public cDwSplitter() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.Name = "cDwSplitter";
      this.ResumeLayout(false);
    }

    /// <summary>Sets the position stored for this splitter on owner (key suffix for splitters that share a name).</summary>
    public void restoreSettings(Control owner, string suffix = "") {
      _settingKey = "splitter." + owner.Name + "." + Name + suffix;
      string s = cDwLayout.get(_settingKey);
      if(int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int position) && position > 0) {
        SplitPosition = position;
      }
    }

    /// <summary>Stores the position under the key of restoreSettings.</summary>
    public void saveSettings() {
      if(_settingKey != null && SplitPosition > 0) {
        cDwLayout.set(_settingKey, SplitPosition.ToString(CultureInfo.InvariantCulture));
      }
    }
  }
}
