using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>Web browser of the framework: clear() empties the page; with useBlackList addresses of blackList are not opened.</summary>
  public partial class cDwWebBrowser : WebBrowser {
    public cDwWebBrowser() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.Name = "cDwWebBrowser";
    }

    /// <summary>Host names that are not opened while useBlackList is set.</summary>
    public List<string> blackList { get; } = new List<string>();

    /// <summary>Whether navigation to the hosts of blackList is refused.</summary>
    public bool useBlackList { get; set; }

    /// <summary>Shows an empty page.</summary>
    public void clear() {
      Navigate("about:blank");
    }

    protected override void OnNavigating(WebBrowserNavigatingEventArgs e) {
      if(useBlackList && e.Url != null && blackList.Exists(h => string.Equals(h, e.Url.Host, StringComparison.OrdinalIgnoreCase))) {
        e.Cancel = true;
      }
      base.OnNavigating(e);
    }
  }
}
