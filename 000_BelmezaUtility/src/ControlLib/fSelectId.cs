using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Belmeza.Database;
using Belmeza.Utility.Basics;

namespace Belmeza.Utility.ControlLib {
  /// <summary>Id picker over a table (given, or read from the database).</summary>
  public partial class fSelectId : fSelectIdBase {
    /// <summary>Picker over a table in memory.</summary>
    public fSelectId(DataTable table, string idColumn, string nameColumn, string[] extraColumns, string[] extraCaptions,
                     string descriptionColumn, int selectedId, bool showId) {
      showTable(table, idColumn, nameColumn, extraList(extraColumns, extraCaptions), descriptionColumn, selectedId, showId);
    }

    /// <summary>Picker over the rows of a database table that meet whereCriteria (null = all).</summary>
    public fSelectId(cWhDb db, string tableName, string idColumn, string nameColumn, string[] extraColumns, string[] extraCaptions,
                     string descriptionColumn, string whereCriteria, int selectedId, bool showId) {
      DataTable table = read(db, "SELECT * FROM " + tableName + (string.IsNullOrEmpty(whereCriteria) ? "" : " WHERE " + whereCriteria), null, CommandType.Text, tableName);
      showTable(table, idColumn, nameColumn, extraList(extraColumns, extraCaptions), descriptionColumn, selectedId, showId);
    }

    /// <summary>Picker over the result of a query.</summary>
    public fSelectId(cWhDb db, string sql, OleDbParameter[] parameters, CommandType commandType, string tableName, string idColumn,
                     string nameColumn, cExtraColumnCollection extraColumns, string descriptionColumn, int selectedId, bool showId) {
      DataTable table = read(db, sql, parameters, commandType, tableName);
      showTable(table, idColumn, nameColumn, extraColumns, descriptionColumn, selectedId, showId);
    }

    /// <summary>Lets the user pick a row (columns id, name) of the table that meets filter; returns its id, or -1 when cancelled.</summary>
    public static int selectId(cWhDb db, string tableName, string filter, int currentId) {
      using(var dlg = new fSelectId(db, tableName, "id", "name", null, null, null, filter, currentId, false)) {
        return dlg.ShowDialog(Form.ActiveForm) == DialogResult.OK ? dlg.selectedId : -1;
      }
    }

    private static DataTable read(cWhDb db, string sql, OleDbParameter[] parameters, CommandType commandType, string tableName) {
      var ds = new DataSet();
      DataTable table = ds.Tables.Add(tableName);
      new cDataSetHelper(db, ds).fillTableOnly(table, sql, parameters, true, commandType);
      return table;
    }

    private static cExtraColumnCollection extraList(string[] columns, string[] captions) {
      var list = new cExtraColumnCollection();
      for(int i = 0; columns != null && i < columns.Length; i++) {
        list.add(columns[i], captions != null && i < captions.Length ? captions[i] : columns[i], false);
      }
      return list;
    }
  }
}
