using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>
  /// Text column that draws a status icon before the text: getStatus gives the status of a row,
  /// _statusBitmapLst (filled by initBitmapStatusList) the icon of each status.
  /// Adds itself to its table style.
  /// </summary>
  public partial class cDWDataGridTextStatusColumn : cDwDataGridColumn {
    /// <summary>The status of a row (a key of _statusBitmapLst; other values draw no icon).</summary>
    public delegate int dlgGetStatus(DataRow row);

    /// <summary>Icon of each status.</summary>
    protected Dictionary<int, Bitmap> _statusBitmapLst;
    private readonly dlgGetStatus _getStatus;

    public cDWDataGridTextStatusColumn(DataGridTableStyle stlTbl, cDwDataGrid grd, string mappingName, string header, int width, object defaultValue, dlgGetStatus getStatus)
      : base(stlTbl, grd, mappingName, header, width, defaultValue) {
      _getStatus = getStatus;
    }

    /// <summary>Fills _statusBitmapLst; called once before the first cell is drawn.</summary>
    protected virtual void initBitmapStatusList() {
      _statusBitmapLst = new Dictionary<int, Bitmap>();
    }

    protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight) {
      if(_statusBitmapLst == null) {
        initBitmapStatusList();
      }
      Bitmap bmp = null;
      // the grid also paints its new-row line (rowNum = Count), which has no data row
      if(_getStatus != null && rowNum < source.Count && source.List[rowNum] is DataRowView view) {
        _statusBitmapLst.TryGetValue(_getStatus(view.Row), out bmp);
      }
      if(bmp == null || bounds.Width <= bounds.Height) {
        base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
        return;
      }
      var iconRect = new Rectangle(bounds.X, bounds.Y, bounds.Height, bounds.Height);
      g.FillRectangle(backBrush, iconRect);
      int size = System.Math.Min(bmp.Width, bounds.Height);
      g.DrawImage(bmp, iconRect.X + (iconRect.Width - size) / 2, iconRect.Y + (iconRect.Height - size) / 2, size, size);
      var textRect = new Rectangle(bounds.X + bounds.Height, bounds.Y, bounds.Width - bounds.Height, bounds.Height);
      base.Paint(g, textRect, source, rowNum, backBrush, foreBrush, alignToRight);
    }
  }
}
