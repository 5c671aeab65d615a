using System;
using System.Globalization;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>
  /// Two date pickers (start, end) whose check boxes tell whether a date is set; an unset date
  /// shows the text of format. ValueChanged is raised when one of them changes.
  /// </summary>
  public partial class cDwSelectDateRange : UserControl {
    /// <summary>How the two pickers are placed.</summary>
    public enum displayModeT {
      /// <summary>Start above end.</summary>
      vertical = 1,
      /// <summary>Start beside end.</summary>
      horizontal = 2
    }

    #region *** Fields ***
    private DateTimePicker dtpStart;
    private DateTimePicker dtpEnd;
    private string _format = " ";
    private displayModeT _displayMode = displayModeT.horizontal;
    #endregion

    #region *** Events ***
    /// <summary>Raised when the start or end date changes (or is set or cleared).</summary>
    public event EventHandler ValueChanged;
    #endregion

    public cDwSelectDateRange() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.dtpStart = new DateTimePicker();
      this.dtpEnd = new DateTimePicker();
      this.SuspendLayout();
      // 
      // dtpStart
      // 
      this.dtpStart.Name = "dtpStart";
      this.dtpStart.Format = DateTimePickerFormat.Custom;
      this.dtpStart.ShowCheckBox = true;
      this.dtpStart.Checked = false;
      this.dtpStart.ValueChanged += new EventHandler(this.dtp_ValueChanged);
      // 
      // dtpEnd
      // 
      this.dtpEnd.Name = "dtpEnd";
      this.dtpEnd.Format = DateTimePickerFormat.Custom;
      this.dtpEnd.ShowCheckBox = true;
      this.dtpEnd.Checked = false;
      this.dtpEnd.ValueChanged += new EventHandler(this.dtp_ValueChanged);
      // 
      // cDwSelectDateRange
      // 
      this.Controls.Add(this.dtpEnd);
      this.Controls.Add(this.dtpStart);
      this.Name = "cDwSelectDateRange";
      this.Size = new System.Drawing.Size(260, 24);
      this.ResumeLayout(false);
      applyFormat(dtpStart);
      applyFormat(dtpEnd);
      layoutPickers();
    }

    #region *** Properties ***
    /// <summary>Text shown by a picker whose date is not set.</summary>
    public string format {
      get { return _format; }
      set {
        _format = value;
        applyFormat(dtpStart);
        applyFormat(dtpEnd);
      }
    }

    /// <summary>How the pickers are placed.</summary>
    public displayModeT displayMode {
      get { return _displayMode; }
      set { _displayMode = value; layoutPickers(); }
    }

    public bool isDtStartNull => !dtpStart.Checked;
    public bool isDtEndNull => !dtpEnd.Checked;

    /// <summary>The start date (start of the day).</summary>
    public DateTime dtStart {
      get { return dtpStart.Value.Date; }
    }

    /// <summary>The end date (end of the day).</summary>
    public DateTime dtEnd {
      get { return dtpEnd.Value.Date.AddDays(1).AddTicks(-1); }
    }
    #endregion

    #region *** Helpers ***
    /// <summary>
    /// A set date shows as short date, an unset one shows the text of format. Only the custom format
    /// changes: Mono's picker makes its window anew when Format changes and so loses the keys.
    /// </summary>
    private void applyFormat(DateTimePicker dtp) {
      dtp.CustomFormat = dtp.Checked ? CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern : (string.IsNullOrEmpty(_format) ? " " : _format);
    }

    private void layoutPickers() {
      if(_displayMode == displayModeT.vertical) {
        dtpStart.SetBounds(0, 0, Width, dtpStart.Height);
        dtpEnd.SetBounds(0, dtpStart.Height + 2, Width, dtpEnd.Height);
      } else {
        int w = (Width - 4) / 2;
        dtpStart.SetBounds(0, 0, w, dtpStart.Height);
        dtpEnd.SetBounds(w + 4, 0, w, dtpEnd.Height);
      }
    }

    private void dtp_ValueChanged(object sender, EventArgs e) {
      applyFormat((DateTimePicker)sender);
      ValueChanged?.Invoke(this, EventArgs.Empty);
    }

    protected override void OnResize(EventArgs e) {
      base.OnResize(e);
      layoutPickers();
    }
    #endregion
  }
}
