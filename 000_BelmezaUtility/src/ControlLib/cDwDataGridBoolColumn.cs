using System;
using System.Reflection;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>Check-box column of cDwDataGrid.</summary>
  public partial class cDwDataGridBoolColumn : DataGridBoolColumn {
    /// <summary>Column style for mappingName, added to ts; twoState: no null (grey) state.</summary>
    public cDwDataGridBoolColumn(DataGridTableStyle ts, cDwDataGrid grd, string mappingName, string header, int width, object defaultValue, bool twoState, bool readOnly) {
      MappingName = mappingName;
      HeaderText = header;
      Width = width;
      AllowNull = !twoState;
      ReadOnly = readOnly;
      // Mono's check-box column starts as if its row 0 were being edited, in no state, and paints
      // that row's box empty until the row is edited: the column starts with no row edited.
      typeof(DataGridBoolColumn).GetField("editing_row", BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(this, -1);
      ts.GridColumnStyles.Add(this);
      grd?.setDefaultValue(mappingName, defaultValue);
    }

    /// <summary>
    /// A two-state column shows an empty value as false (an unchecked box); a bit stored as an
    /// integer shows as its truth value.
    /// </summary>
    protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum) {
      if(PropertyDescriptor?.GetValue(source.List[rowNum]) is int bit) return bit != 0 ? TrueValue : FalseValue;
      object value = base.GetColumnValueAtRow(source, rowNum);
      return !AllowNull && (value == null || value == DBNull.Value) ? FalseValue : value;
    }

    /// <summary>Read-only state of the column.</summary>
    public bool readOnly {
      get { return ReadOnly; }
      set { ReadOnly = value; }
    }
  }
}
