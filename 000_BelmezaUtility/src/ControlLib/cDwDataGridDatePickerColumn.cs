using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>Date column of cDwDataGrid (date, or date and time); adds itself to its table style.</summary>
  public partial class cDwDataGridDatePickerColumn : cDwDataGridColumn {
    private bool _dateOnly = true;

    public cDwDataGridDatePickerColumn(DataGridTableStyle ts, cDwDataGrid grd, string mappingName, string header, int width, object defaultValue)
      : base(ts, grd, mappingName, header, width, defaultValue) {
      Format = "d";
    }

    /// <summary>true: the date only; false: date and time.</summary>
    public bool dateOnly {
      get { return _dateOnly; }
      set {
        _dateOnly = value;
        Format = value ? "d" : "g";
      }
    }
  }
}
