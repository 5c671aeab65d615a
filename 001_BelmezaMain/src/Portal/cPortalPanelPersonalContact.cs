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

        protected override void selectContact_ItemSelected(object sender, selectionEventArgs e)
        {
            throw new NotImplementedException("issue 5");
        }

        protected override void copyContact_ContactAdded(object sender, contactAddedEventArgs e)
        {
            throw new NotImplementedException("issue 5");
        }

        protected override void mciDeleteAll_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("issue 5");
        }

        #endregion
    }
}
