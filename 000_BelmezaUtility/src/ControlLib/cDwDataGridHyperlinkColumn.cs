using System.Data;
using System.IO;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>
  /// File column: the cell holds a file path; the cell button opens a file dialog whose caption,
  /// folder, file and filter come from GetSelectFileParams. Adds itself to its table style.
  /// </summary>
  public partial class cDwDataGridHyperlinkColumn : cDwDataGridTextButtonColumn {
    /// <summary>Gives the settings of the file dialog; false = no dialog.</summary>
    public delegate bool dlgGetSelectFileParams(out string caption, out string defaultDirectory, out string defaultFile, out string defaultExt, out string[] pattern);

    public cDwDataGridHyperlinkColumn(DataGridTableStyle ts, cDwDataGrid grid, DataColumn column, string header, int width)
      : base(ts, grid, column.ColumnName, header, width) {
    }

    /// <summary>Extension added when the user types a name without one.</summary>
    public string defaultExtension { get; set; }
    /// <summary>Adds "all files (*.*)" to the filter.</summary>
    public bool showAllFiles { get; set; }
    /// <summary>Allows a file pattern (with * or ?) instead of an existing file.</summary>
    public bool allowPattern { get; set; }
    /// <summary>Refuses the extensions of blackList.</summary>
    public bool useBlackList { get; set; }
    /// <summary>Extensions (".exe" ...) refused while useBlackList is set.</summary>
    public string[] blackList { get; set; } = new string[0];
    /// <summary>Gives the settings of the file dialog.</summary>
    public dlgGetSelectFileParams GetSelectFileParams { get; set; }

    protected override void onButtonClicked(DataGridCellButtonClickEventArgs e) {
      string caption = null, directory = null, file = null, ext = defaultExtension;
      string[] pattern = null;
      if(GetSelectFileParams != null && !GetSelectFileParams(out caption, out directory, out file, out ext, out pattern)) {
        return;
      }
      using(var dialog = new OpenFileDialog()) {
        dialog.Title = caption ?? HeaderText;
        dialog.InitialDirectory = directory ?? "";
        dialog.FileName = file ?? "";
        dialog.DefaultExt = ext ?? defaultExtension ?? "";
        dialog.CheckFileExists = !allowPattern;
        string filter = pattern == null ? "" : string.Join("|", pattern);
        if(showAllFiles) {
          filter = (filter.Length > 0 ? filter + "|" : "") + "*.*|*.*";
        }
        dialog.Filter = filter;
        if(dialog.ShowDialog(grid?.FindForm()) != DialogResult.OK) {
          return;
        }
        if(useBlackList && System.Array.Exists(blackList, x => string.Equals(x, Path.GetExtension(dialog.FileName), System.StringComparison.OrdinalIgnoreCase))) {
          return;
        }
        e.row[MappingName] = dialog.FileName;
      }
      base.onButtonClicked(e);
    }
  }
}
