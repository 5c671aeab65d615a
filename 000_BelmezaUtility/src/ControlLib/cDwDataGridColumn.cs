using System.Windows.Forms;
using Belmeza.Utility.Basics;

namespace Belmeza.Utility.ControlLib {
  /// <summary>Base of the text-like column styles of cDwDataGrid.</summary>
  public partial class cDwDataGridColumn : DataGridTextBoxColumn {
    /// <summary>Column style for mappingName, added to ts.</summary>
    public cDwDataGridColumn(DataGridTableStyle ts, cDwDataGrid grd, string mappingName, string header, int width, object defaultValue) {
      grid = grd;
      MappingName = mappingName;
      HeaderText = header;
      Width = width;
      NullText = "";
      ts.GridColumnStyles.Add(this);
      grd?.setDefaultValue(mappingName, defaultValue);
    }

    /// <summary>The grid the column belongs to.</summary>
    protected cDwDataGrid grid { get; set; }

    /// <summary>Read-only state of the column.</summary>
    public bool readOnly {
      get { return ReadOnly; }
      set { ReadOnly = value; }
    }

    /// <summary>The kind of translated text the column holds (for the translation of its values).</summary>
    public localizationTextT localizationTextType { get; set; }
  }
}
