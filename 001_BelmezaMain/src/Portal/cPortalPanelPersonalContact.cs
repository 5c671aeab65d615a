using System;
using System.Drawing;
using System.Windows.Forms;
using Belmeza.Address;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Main.Portal
{
    /// <summary>
    /// Right-hand panel "personal contacts": the contact cards the current user keeps for himself
    /// (tPortalUserContact), independent of the selected project.
    /// </summary>
    class cPortalPanelPersonalContact : cPortalPanelContact
    {
        #region constructor

        public cPortalPanelPersonalContact() : base(cPortalContactDs.portalContactT.User)
        {
            if (designTime) return;
            _contactTableName = _contactDs.sourceTableName;
            mciAdd.ToolTipText = rscPortalPICaptions.cPortalPanelContact_mciAddToolTipFavorite;
            mciNew.ToolTipText = rscPortalPICaptions.cPortalPanelContact_mciNewToolTipFavorite;
        }

        #endregion

        #region methods

        /// <summary>
        /// Loads and shows the user's contacts.
        /// </summary>
        internal void init()
        {
            refresh(-1);
        }

        protected override void refresh(int portalContactId)
        {
            // The user is the parent of personal contacts, so the context menu is always enabled.
            _parentId = dw.userId();
            // fillContact adds to the rows held: deleted contacts must go
            _contactDs.tContact.Clear();
            _contactDs.fillContact(-1, false);
            dw.userRights().deleteSecretObjects(_contactDs.tContact.combinedCompanyIdColumn, objectT.addrCompany, rightsT.view);
            try
            {
                suspendRedraw();
                SuspendLayout();
                mcPostIt.mergeMenu(null);
                clearAndDisposeControls();
                showContacts(createHeader(), portalContactId);
            }
            finally
            {
                ResumeLayout();
                resumeRedraw(true, true);
            }
        }

        /// <summary>
        /// Header above the cards: the panel's caption.
        /// </summary>
        private cDwPanel createHeader()
        {
            var header = new cDwPanel
            {
                Name = "headerPersonalContact",
                Height = 28,
                TabIndex = 0
            };
            var caption = new Label
            {
                Dock = DockStyle.Fill,
                Font = new Font(Font, FontStyle.Bold),
                Name = "lblCaption",
                Text = rscCaptions.cPanelRight_initializeProgramBar3,
                TextAlign = ContentAlignment.MiddleLeft
            };
            header.Controls.Add(caption);
            return header;
        }

        /// <summary>The user's contacts are kept under the user.</summary>
        protected override int contactParentId => dw.userId();

        /// <summary>Lists the address persons with their company; each picked one is added to the user's contacts.</summary>
        protected override void mciAdd_Click(object sender, EventArgs e)
        {
            const string sql = "SELECT tAddrPerson.id, tAddrPerson.name, tAddrPerson.firstName, tAddrPerson.description, tAddrCompany.name AS companyName FROM tAddrPerson LEFT JOIN tAddrCompany ON tAddrPerson.compId = tAddrCompany.id ORDER BY tAddrCompany.name, tAddrPerson.name";
            using (cUntypedDs personDs = new cUntypedDs(dw.whDb, false))
            {
                personDs.ds.openTableSp("tAddrPerson", sql);
                using (fSelectId fSelectId = new fSelectId(personDs.Tables["tAddrPerson"], "id", "name", new[] { "firstName", "companyName" },
                    new[] { rscCaptions.cPortalPanelContact_mciAddClick1, rscCaptions.cPortalPanelContact_mciAddClick2 }, "description", -1, false))
                {
                    fSelectId.allowMultiSelect = true;
                    fSelectId.ItemSelected += selectContact_ItemSelected;
                    fSelectId.ShowDialog(this);
                }
            }
        }

        /// <summary>The picked person becomes one of the user's contacts (once) and is shown selected.</summary>
        protected override void selectContact_ItemSelected(object sender, selectionEventArgs e)
        {
            dw.whDb.execute("INSERT INTO tPortalUserContact (parentId, personId, sequence) SELECT ?, ?, 0 WHERE NOT EXISTS (SELECT id FROM tPortalUserContact WHERE parentId = ? AND personId = ?)",
                new[] { cDb.newParam("parentId", dw.userId()), cDb.newParam("personId", e.selectedId), cDb.newParam("parentId2", dw.userId()), cDb.newParam("personId2", e.selectedId) });
            refresh((int)dw.whDb.dLookupSQL("SELECT id FROM tPortalUserContact WHERE parentId = ? AND personId = ?",
                new[] { cDb.newParam("parentId", dw.userId()), cDb.newParam("personId", e.selectedId) }, -1));
        }

        /// <summary>The copy dialog stored the new contacts under the user: the first is shown selected.</summary>
        protected override void copyContact_ContactAdded(object sender, contactAddedEventArgs e)
        {
            refresh(e.addedContactRows.Length > 0 ? (int)e.addedContactRows[0]["id"] : -1);
        }

        /// <summary>After the question, removes all the user's contacts.</summary>
        protected override void mciDeleteAll_Click(object sender, EventArgs e)
        {
            if (cDwMsg.warning(rscMessages.cPortalPanelContact_mciDeleteAll_Click, MessageBoxButtons.OKCancel) == DialogResult.Cancel) return;
            dw.whDb.execute("DELETE FROM tPortalUserContact WHERE parentId = ?", new[] { cDb.newParam("parentId", dw.userId()) });
            refresh(-1);
        }

        #endregion
    }
}
