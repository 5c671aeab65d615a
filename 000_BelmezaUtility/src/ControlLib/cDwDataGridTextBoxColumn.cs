/*
 * Plain text column of cDwDataGrid that adds nothing to the shared text column base, which maps
 * it, adds it to the table style and stores its default.
 */
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>Text column of cDwDataGrid.</summary>
  public partial class cDwDataGridTextBoxColumn : cDwDataGridColumn {
    /// <summary>
    /// All setup is passed to cDwDataGridColumn; a null grd only skips storing defaultValue.
    /// </summary>
    public cDwDataGridTextBoxColumn(DataGridTableStyle ts, cDwDataGrid grd, string mappingName, string header, int width, object defaultValue)
      : base(ts, grd, mappingName, header, width, defaultValue) {
    }
  }
}
