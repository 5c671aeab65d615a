using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Belmeza.OutlookTools;
using Belmeza.Utility.Tapi3;

namespace Belmeza.Utility.ControlLib
{
    /// <summary>
    /// Puts the communication entries of contact rows (call the phone or mobile number, write a
    /// mail, open the web address) into the context menu of its owner, beside the owner's reference
    /// item.
    /// </summary>
    public class cCommunicationMenuHandler
    {
        #region Fields

        private readonly ICommunicationMenuOwner _owner;
        private readonly bool _phone;
        private readonly bool _mobile;
        private readonly bool _mail;
        private readonly bool _web;
        /// <summary>The entries put in by the last call, taken out by reset.</summary>
        private readonly List<ToolStripItem> _items = new List<ToolStripItem>();
        private ToolStripItemCollection _menu;

        #endregion Fields

        #region Constructor

        /// <param name="newMail">not used here: a mail always opens as a new mail</param>
        /// <param name="faxMail">not used here: no fax entries</param>
        public cCommunicationMenuHandler(ICommunicationMenuOwner owner, bool phone, bool mobile, bool mail, bool newMail, bool faxMail, bool web)
        {
            _owner = owner;
            _phone = phone;
            _mobile = mobile;
            _mail = mail;
            _web = web;
        }

        #endregion Constructor

        #region Properties

        public string columnNameCompanyId { get; set; }
        public string columnNamePersonId { get; set; }
        public string columnNamePhone { get; set; }
        public string columnNameMobile { get; set; }
        public string columnNameEmail { get; set; }
        /// <summary>null: no web entries.</summary>
        public string columnNameWeb { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>Takes out the entries put in by the last call.</summary>
        public void reset()
        {
            foreach (ToolStripItem item in _items)
            {
                _menu.Remove(item);
                item.Dispose();
            }
            _items.Clear();
        }

        /// <summary>
        /// Puts one entry for each phone number, mobile number, mail and web address of the rows
        /// (of the kinds asked for here and at construction) into the owner's menu.
        /// </summary>
        public void setCommunicationContextSubMenu(DataRow[] rows, bool phone, bool mobile, bool mail, bool web)
        {
            _menu = _owner.menuStripInfo(out IDwMenuItem reference, out bool insertBefore);
            int index = _menu.IndexOf((ToolStripItem)reference) + (insertBefore ? 0 : 1);
            foreach (DataRow row in rows)
            {
                int companyId = value(row, columnNameCompanyId) is int c ? c : -1;
                int personId = value(row, columnNamePersonId) is int p ? p : -1;
                if (phone && _phone && value(row, columnNamePhone) is string phoneNumber)
                    add(ref index, "Tel. " + phoneNumber, (s, e) => fDwTapi3.openTapi3(phoneNumber, _owner.txt, companyId, personId));
                if (mobile && _mobile && value(row, columnNameMobile) is string mobileNumber)
                    add(ref index, "Mobile " + mobileNumber, (s, e) => fDwTapi3.openTapi3(mobileNumber, _owner.txt, companyId, personId));
                if (mail && _mail && value(row, columnNameEmail) is string email)
                    add(ref index, "E-Mail " + email, (s, e) => cOutlook.createMail(_owner.owner, email, null));
                if (web && _web && value(row, columnNameWeb) is string url)
                    add(ref index, url, (s, e) => cExternalProgram.openFileOrUrl(url));
            }
        }

        /// <summary>The row's value of the column, null when the column is not named or the value is empty.</summary>
        private static object value(DataRow row, string column)
        {
            if (column == null || row.IsNull(column))
                return null;
            object v = row[column];
            return v is string s && s.Trim().Length == 0 ? null : v;
        }

        private void add(ref int index, string text, EventHandler click)
        {
            var item = new cDwToolStripMenuItem(text, click);
            _menu.Insert(index++, item);
            _items.Add(item);
        }

        #endregion Methods
    }
}
