using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>Text box of the framework: a default text put in when the box is left empty, Tab inside multi-line text.</summary>
  public partial class cDwTextBox : TextBox, ISupportInitialize {
    private string _defaultText;
    private bool _initializing;

    public cDwTextBox() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.Name = "cDwTextBox";
      this.ResumeLayout(false);
    }

    #region *** Properties ***
    /// <summary>Text put into the box when it is left (or initialised) empty; null = none.</summary>
    public string defaultText {
      get { return _defaultText; }
      set { _defaultText = value; }
    }

    /// <summary>In a multi-line box the Tab key inserts a tab instead of moving on.</summary>
    public bool tabMultiLine {
      get { return AcceptsTab; }
      set { AcceptsTab = value; }
    }
    #endregion

    #region *** ISupportInitialize ***
    public void BeginInit() {
      _initializing = true;
    }

    public void EndInit() {
      _initializing = false;
      applyDefaultText();
    }
    #endregion

    private void applyDefaultText() {
      if(!_initializing && !string.IsNullOrEmpty(_defaultText) && TextLength == 0) {
        Text = _defaultText;
      }
    }

    protected override void OnLeave(EventArgs e) {
      applyDefaultText();
      base.OnLeave(e);
    }
  }
}
