using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>
  /// List view of the framework: columns with format and type, a button to switch the view, and
  /// the column widths and view saved per user.
  /// </summary>
  public partial class cDwListView : ListView {
    #region *** Nested types ***
    /// <summary>The views offered by the view button.</summary>
    public enum ExtendedView {
      Symbols,
      SmallSymbols,
      List,
      Details,
      Tile
    }

    /// <summary>An item of the list; adds itself to it with its values formatted by the columns.</summary>
    public partial class cListViewItem : ListViewItem {
      /// <summary>The id of the record the item stands for.</summary>
      public int id;

      public cListViewItem(cDwListView listView, object[] values, int imageIndex, Color foreColor, Color backColor, Font font) {
        for(int i = 0; i < values.Length; i++) {
          string text = listView.formatValue(i, values[i]);
          if(i == 0) {
            Text = text;
          } else {
            SubItems.Add(text);
          }
        }
        ImageIndex = imageIndex;
        if(!foreColor.IsEmpty) {
          ForeColor = foreColor;
        }
        if(!backColor.IsEmpty) {
          BackColor = backColor;
        }
        if(font != null) {
          Font = font;
        }
        listView.Items.Add(this);
      }
    }

    /// <summary>Format and type of a column.</summary>
    private class cColumnInfo {
      internal string format;
      internal Type type;
    }
    #endregion

    #region *** Fields ***
    private ExtendedView _extendedView = ExtendedView.Details;
    private string _settingKey;
    #endregion

    public cDwListView() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.Name = "cDwListView";
      this.View = View.Details;
      this.ResumeLayout(false);
    }

    #region *** Properties ***
    /// <summary>The shown view.</summary>
    public ExtendedView extendedView {
      get { return _extendedView; }
      set {
        _extendedView = value;
        switch(value) {
          case ExtendedView.Symbols: View = View.LargeIcon; break;
          case ExtendedView.SmallSymbols: View = View.SmallIcon; break;
          case ExtendedView.List: View = View.List; break;
          case ExtendedView.Tile: View = View.Tile; break;
          default: View = View.Details; break;
        }
      }
    }
    #endregion

    #region *** Columns ***
    public void addColumn(string name, string caption, int width) {
      addColumn(name, caption, null, width, HorizontalAlignment.Left, typeof(string));
    }

    /// <summary>Adds a column; values are shown with format ("Bool" shows a check mark for true).</summary>
    public void addColumn(string name, string caption, string format, int width, HorizontalAlignment align, Type type) {
      Columns.Add(new ColumnHeader {
        Name = name,
        Text = caption,
        Width = width,
        TextAlign = align,
        Tag = new cColumnInfo { format = format, type = type }
      });
    }

    /// <summary>The text of a value in column index.</summary>
    internal string formatValue(int index, object value) {
      var info = index < Columns.Count ? Columns[index].Tag as cColumnInfo : null;
      if(value == null || value == DBNull.Value) {
        return "";
      }
      if(value is bool b) {
        return info?.format == "Bool" ? (b ? "\u2713" : "") : b.ToString();
      }
      if(info?.format != null && value is IFormattable f) {
        return f.ToString(info.format, CultureInfo.CurrentCulture);
      }
      return value.ToString();
    }
    #endregion

    #region *** View button ***
    /// <summary>Places a small button on host at location; it opens a menu to switch the view.</summary>
    public void showViewButton(Control host, Point location) {
      var button = new Button { Location = location, Size = new Size(20, 20), Text = "\u2261", TabStop = false, Name = Name + "_viewButton" };
      var menu = new ContextMenuStrip();
      foreach(ExtendedView v in Enum.GetValues(typeof(ExtendedView))) {
        ExtendedView view = v;
        menu.Items.Add(new ToolStripMenuItem(v.ToString(), null, (s, e) => extendedView = view));
      }
      menu.Opening += (s, e) => {
        foreach(ToolStripMenuItem item in menu.Items) {
          item.Checked = item.Text == _extendedView.ToString();
        }
      };
      button.Click += (s, e) => menu.Show(button, new Point(0, button.Height));
      host.Controls.Add(button);
      button.BringToFront();
    }
    #endregion

    #region *** Settings ***
    /// <summary>Sets the view and column widths stored for this list on owner.</summary>
    public void restoreSettings(Control owner) {
      _settingKey = "list." + owner.Name + "." + Name;
      string s = cDwLayout.get(_settingKey);
      if(string.IsNullOrEmpty(s)) {
        return;
      }
      foreach(string part in s.Split(';')) {
        int p = part.LastIndexOf('=');
        if(p <= 0) {
          continue;
        }
        string key = part.Substring(0, p);
        string value = part.Substring(p + 1);
        if(key == "view") {
          if(Enum.TryParse(value, out ExtendedView view)) {
            extendedView = view;
          }
        } else if(Columns.ContainsKey(key) && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int width) && width > 0) {
          Columns[key].Width = width;
        }
      }
    }

    /// <summary>Stores the view and column widths under the key of restoreSettings.</summary>
    public void saveSettings() {
      if(_settingKey == null) {
        return;
      }
      var sb = new StringBuilder("view=" + _extendedView + ";");
      foreach(ColumnHeader col in Columns) {
        sb.Append(col.Name).Append('=').Append(col.Width.ToString(CultureInfo.InvariantCulture)).Append(';');
      }
      cDwLayout.set(_settingKey, sb.ToString());
    }
    #endregion
  }
}
