using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>Text column with a small button at the right of each cell; a click on it raises CellButtonClicked. Adds itself to its table style.</summary>
  public partial class cDwDataGridTextButtonColumn : cDwDataGridColumn {
    /// <summary>Raised when the button of a cell is clicked.</summary>
    public event DataGridCellButtonClickEventHandler CellButtonClicked;

    public cDwDataGridTextButtonColumn(DataGridTableStyle ts, cDwDataGrid grid, string mappingName, string header, int width)
      : base(ts, grid, mappingName, header, width, null) {
    }

    /// <summary>Width of the cell button.</summary>
    internal static int buttonWidth(Rectangle cell) => System.Math.Min(cell.Height, cell.Width / 2);

    /// <summary>Raises CellButtonClicked and, unless cancelled, runs the column's own action.</summary>
    internal void buttonClicked(int rowNumber, DataRow row) {
      var e = new DataGridCellButtonClickEventArgs(rowNumber, row);
      CellButtonClicked?.Invoke(this, e);
      if(!e.cancel) {
        onButtonClicked(e);
      }
    }

    /// <summary>The column's own action after a button click (none in the base).</summary>
    protected virtual void onButtonClicked(DataGridCellButtonClickEventArgs e) {
      grid?.Invalidate();
    }

    protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight) {
      int w = buttonWidth(bounds);
      var textRect = new Rectangle(bounds.X, bounds.Y, bounds.Width - w, bounds.Height);
      base.Paint(g, textRect, source, rowNum, backBrush, foreBrush, alignToRight);
      var buttonRect = new Rectangle(bounds.Right - w, bounds.Y, w, bounds.Height);
      if(buttonRect.Width > 2 && buttonRect.Height > 2) {
        ControlPaint.DrawButton(g, buttonRect, ButtonState.Normal);
        TextRenderer.DrawText(g, "...", SystemFonts.DefaultFont, buttonRect, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
      }
    }
  }
}
