using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Belmeza.Utility.Tapi3;

namespace Belmeza.Utility.ControlLib {
  /// <summary>
  /// Puts communication entries (call the phone or mobile number, send an SMS, write an e-mail,
  /// open the web address) of contact rows into the context menu of an ICommunicationMenuOwner.
  /// </summary>
  public partial class cCommunicationMenuHandler {
    #region *** Fields ***
    private readonly ICommunicationMenuOwner _owner;
    private readonly bool _phone, _mobile, _sms, _email, _separator, _web;
    private readonly List<ToolStripItem> _items = new List<ToolStripItem>();
    private ToolStripItemCollection _collection;
    #endregion

    /// <summary>The flags choose the kinds of entries offered; separator puts a separator before them.</summary>
    public cCommunicationMenuHandler(ICommunicationMenuOwner owner, bool phone, bool mobile, bool sms, bool email, bool separator, bool web) {
      _owner = owner;
      _phone = phone;
      _mobile = mobile;
      _sms = sms;
      _email = email;
      _separator = separator;
      _web = web;
    }

    #region *** Properties ***
    public string columnNameCompanyId { get; set; }
    public string columnNamePersonId { get; set; }
    public string columnNamePhone { get; set; }
    public string columnNameMobile { get; set; }
    public string columnNameEmail { get; set; }
    public string columnNameWeb { get; set; }
    #endregion

    #region *** Methods ***
    /// <summary>Removes the entries put into the menu by the last call.</summary>
    public void reset() {
      foreach(ToolStripItem item in _items) {
        _collection?.Remove(item);
        item.Dispose();
      }
      _items.Clear();
    }

    /// <summary>Puts the entries of the rows into the owner's menu (the flags switch kinds off for this menu).</summary>
    public void setCommunicationContextSubMenu(DataRow[] rows, bool phone, bool mobile, bool email, bool web) {
      reset();
      _collection = _owner.menuStripInfo(out IDwMenuItem reference, out bool insertBefore);
      int index = reference is ToolStripItem r && _collection.Contains(r) ? _collection.IndexOf(r) + (insertBefore ? 0 : 1) : _collection.Count;
      if(_separator) {
        insert(ref index, new cDwToolStripSeparator());
      }
      foreach(DataRow row in rows) {
        int companyId = intValue(row, columnNameCompanyId);
        int personId = intValue(row, columnNamePersonId);
        string phoneNumber = textValue(row, columnNamePhone);
        string mobileNumber = textValue(row, columnNameMobile);
        string mail = textValue(row, columnNameEmail);
        string url = textValue(row, columnNameWeb);
        if(_phone && phone && phoneNumber != null) {
          insert(ref index, new cDwToolStripMenuItem("Phone: " + phoneNumber, (s, e) => fDwTapi3.openTapi3(phoneNumber, _owner.txt, companyId, personId)));
        }
        if(_mobile && mobile && mobileNumber != null) {
          insert(ref index, new cDwToolStripMenuItem("Mobile: " + mobileNumber, (s, e) => fDwTapi3.openTapi3(mobileNumber, _owner.txt, companyId, personId)));
        }
        if(_sms && mobile && mobileNumber != null) {
          insert(ref index, new cDwToolStripMenuItem("SMS: " + mobileNumber, (s, e) => cExternalProgram.openUrl("sms:" + mobileNumber)));
        }
        if(_email && email && mail != null) {
          insert(ref index, new cDwToolStripMenuItem("E-mail: " + mail, (s, e) => cExternalProgram.openUrl("mailto:" + mail)));
        }
        if(_web && web && url != null) {
          insert(ref index, new cDwToolStripMenuItem("Web: " + url, (s, e) => cExternalProgram.openUrl(url)));
        }
      }
    }

    private void insert(ref int index, ToolStripItem item) {
      _collection.Insert(index++, item);
      _items.Add(item);
    }

    private static string textValue(DataRow row, string column) {
      if(column == null || !row.Table.Columns.Contains(column) || row[column] == DBNull.Value) {
        return null;
      }
      string s = row[column].ToString().Trim();
      return s.Length == 0 ? null : s;
    }

    private static int intValue(DataRow row, string column) {
      return (column == null || !row.Table.Columns.Contains(column) || row[column] == DBNull.Value) ? -1 : Convert.ToInt32(row[column]);
    }
    #endregion
  }
}
