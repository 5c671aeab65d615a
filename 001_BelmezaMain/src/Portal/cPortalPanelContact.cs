/*
 * Shows the contacts linked to one portal project: a header card for the project, a spacer strip,
 * and a scrolling list of contact cards with group headings. When a project list raises
 * ProjectSelected, the panel stores the project id and common flag. It looks up the matching
 * tPortalProject row id into _parentId and calls refresh. refresh refills _contactDs, removes
 * contacts the user may not view, works out the read-only and frozen states, builds the header and
 * hands off to showContacts. Each context-menu action writes through dw.whDb or the display
 * setting and then rebuilds through refresh. _selectedContact lets a rebuild reselect the same
 * card.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Belmeza.Address;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Main.Portal
{
    /// <summary>
    /// Derived panels can override refresh, contactParentId and the add and delete handlers, and
    /// they share the protected fields below.
    /// </summary>
    class cPortalPanelContact : cDwPanel
    {
        #region data
        /// <summary>
        /// This menu is the panel's own context menu and is also handed to every heading and
        /// contact card as mcContainer.
        /// </summary>
        protected cDwContextMenuStrip mcPostIt;
        protected cDwToolStripMenuItem mciAdd;
        protected cDwToolStripMenuItem mciNew;
        protected cDwToolStripMenuItem mciDeleteAll;
        private cDwToolStripSeparator mciLine1;
        protected cDwToolStripMenuItem mciUpdate;
        protected cDwToolStripMenuItem mciLayout;
        private System.ComponentModel.IContainer components;
        #endregion data

        /// <summary>
        /// The shared project dataset from fPortal, used only to find the project row by id and
        /// common flag.
        /// </summary>
        protected cPortalProjectDs _portalDs;
        /// <summary>
        /// Owned by this panel and built for its contact type; it is cleared and refilled on every
        /// refresh.
        /// </summary>
        protected cPortalContactDs _contactDs;
        /// <summary>
        /// The card last reported as selected; update and layout changes pass its portalContactId
        /// to refresh so the rebuilt list selects it again.
        /// </summary>
        protected postItContact _selectedContact;
        /// <summary>
        /// Chooses whether the tPortalProject row is looked up with a null userName or with the
        /// current user's name, and which project row refresh finds.
        /// </summary>
        private bool _isCommon;
        protected cDwPanel2 _panelContactList;
        /// <summary>
        /// Recomputed on each refresh; in the menu it only disables New.
        /// </summary>
        private bool _readOnly;
        /// <summary>
        /// True when the project is common and the user lacks edit on right 5001. It disables Add,
        /// New and Delete all, and is passed to each card.
        /// </summary>
        private bool _freezeCommon;
        /// <summary>
        /// Fixed at construction; only the Project type reports a handled object and sets the Add
        /// and New tooltips.
        /// </summary>
        private readonly cPortalContactDs.portalContactT _panelContactType;
        // the refresh of the project list that selected the project, for the header card
        private postItProject.dlgRefreshList _refreshProjectList;

        /// <summary>
        /// Disposes the designer container that owns the context menu, then the base panel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cPortalPanelContact));
            this.mcPostIt = new cDwContextMenuStrip(this.components);
            this.mciAdd = new cDwToolStripMenuItem();
            this.mciNew = new cDwToolStripMenuItem();
            this.mciDeleteAll = new cDwToolStripMenuItem();
            this.mciLine1 = new cDwToolStripSeparator();
            this.mciUpdate = new cDwToolStripMenuItem();
            this.mciLayout = new cDwToolStripMenuItem();
            this.mcPostIt.SuspendLayout();
            this.SuspendLayout();
            // 
            // mcPostIt
            // 
            this.mcPostIt.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mciAdd,
            this.mciNew,
            this.mciDeleteAll,
            this.mciLine1,
            this.mciUpdate,
            this.mciLayout});
            this.mcPostIt.Name = "mcPostIt";
            resources.ApplyResources(this.mcPostIt, "mcPostIt");
            this.mcPostIt.Opening += new System.ComponentModel.CancelEventHandler(this.mcPostIt_Popup);
            // 
            // mciAdd
            // 
            this.mciAdd.Name = "mciAdd";
            resources.ApplyResources(this.mciAdd, "mciAdd");
            this.mciAdd.Text = rscCaptions.cPortalPanelContact_mciAdd;
            this.mciAdd.Click += new System.EventHandler(this.mciAdd_Click);
            // 
            // mciNew
            // 
            this.mciNew.Name = "mciNew";
            resources.ApplyResources(this.mciNew, "mciNew");
            this.mciNew.Text = rscCaptions.cPortalPanelContact_mciNew;
            this.mciNew.Click += new System.EventHandler(this.mciNew_Click);
            // 
            // mciDeleteAll
            // 
            this.mciDeleteAll.Name = "mciDeleteAll";
            resources.ApplyResources(this.mciDeleteAll, "mciDeleteAll");
            this.mciDeleteAll.Text = rscCaptions.cPortalPanelContact_mciDeleteAll;
            this.mciDeleteAll.Click += new System.EventHandler(this.mciDeleteAll_Click);
            // 
            // mciLine1
            // 
            this.mciLine1.Name = "mciLine1";
            resources.ApplyResources(this.mciLine1, "mciLine1");
            // 
            // mciUpdate
            // 
            this.mciUpdate.Name = "mciUpdate";
            resources.ApplyResources(this.mciUpdate, "mciUpdate");
            this.mciUpdate.Text = rscCaptions.cPortalPanelContact_mciUpdate;
            this.mciUpdate.Click += new System.EventHandler(this.mciUpdate_Click);
            // 
            // mciLayout
            // 
            this.mciLayout.Name = "mciLayout";
            resources.ApplyResources(this.mciLayout, "mciLayout");
            this.mciLayout.Text = rscCaptions.cPortalPanelContact_mciLayout;
            this.mciLayout.DropDownOpening += new System.EventHandler(this.mciLayout_Popup);
            // 
            // cPortalPanelContact
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Name = "cPortalPanelContact";
            this.mcPostIt.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// The parameterless constructor builds a Project panel.
        /// </summary>
        public cPortalPanelContact() : this(cPortalContactDs.portalContactT.Project) { }

        /// <summary>
        /// Id of the tPortalProject row for the selected project and user; it stays -1 when none is
        /// found, and then every menu item is disabled.
        /// </summary>
        protected int _parentId = -1;
        /// <summary>
        /// The project chosen in the list; the default contactParentId returns it.
        /// </summary>
        internal int projectId = -1;
        /// <summary>
        /// Source table for the contacts offered by Add and New; it is protected so derived panels
        /// can change it.
        /// </summary>
        protected string _contactTableName = "tProjectContact";

        public cPortalPanelContact(cPortalContactDs.portalContactT panelContactType)
        {
            this.InitializeComponent(); //---> geht im EDGE-Browser verloren via Main.changeLanguage! s. cPageDesign.jumpTo
            // At design time the panel returns here with no datasets and no menu attached.
            if (designTime) return;
            _panelContactType = panelContactType;
            _portalDs = fPortal.portalProjectDs;
            _contactDs = new cPortalContactDs(panelContactType);
            // Makes a right-click anywhere on the panel open mcPostIt.
            ContextMenuStrip = mcPostIt;
            if (_panelContactType == cPortalContactDs.portalContactT.Project)
            {
                mciAdd.ToolTipText = rscPortalPICaptions.cPortalPanelContact_mciAddToolTip;
                mciNew.ToolTipText = rscPortalPICaptions.cPortalPanelContact_mciNewToolTip;
            }
        }

        public bool readOnly
        {
            get { return _readOnly; }
            set { _readOnly = value; }
        }

        /// <summary>
        /// A Project panel reports the current project as the main object, even before any
        /// selection, when projectId is still -1; other types return false.
        /// </summary>
        public override bool objectHandledByControl(cDwForm.cObjectHandled objectHandled)
        {
            if (_panelContactType == cPortalContactDs.portalContactT.Project)
            {
                objectHandled.setMain(projectId, objectT.portalProject);
                return true;
            }
            else return false;
        }

        public cPortalContactDs.portalContactT panelContactType { get { return _panelContactType; } }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Masking out Shift lets both F5 and Shift+F5 reload, keeping the selected contact.
            // Ctrl+F5 does not match because the Control bit remains.
            if ((keyData & ~Keys.Shift) == Keys.F5)
            {
                mciUpdate_Click(this, new EventArgs());
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Example: projectId 42 and a common project give "(projectId = 42) AND (userName is
        /// null)". A personal one gives "(projectId = 42) AND (userName = '…')" with the escaped
        /// user name. dLookupSQL returns the id or the default -1, and refresh(-1) then rebuilds
        /// with nothing selected.
        /// </summary>
        internal virtual void ProjectSelected(object sender, cPanelCenterBase.ProjectSelectedArgs e)
        {
            projectId = e.projectId;
            _isCommon = e.isCommon;
            // The list's refresh is kept for the header card only when the sender is a
            // cPortalPanelProject; any other sender leaves the header without one.
            _refreshProjectList = sender is cPortalPanelProject list ? new postItProject.dlgRefreshList(list.refresh) : null;
            System.Text.StringBuilder whereClause = new System.Text.StringBuilder(50);
            whereClause.AppendFormat("(projectId = {0}) AND (userName ", projectId);
            if (_isCommon) whereClause.Append("is null)");
            else whereClause.AppendFormat("= '{0}')", dw.sqlString(dw.userName(), true));
            _parentId = (int)dw.whDb.dLookupSQL("id", "tPortalProject", whereClause.ToString(), -1);
            refresh(-1);
        }

        /// <summary>
        /// Deselects the previous card before remembering the new one. A second click on the card
        /// already held changes nothing.
        /// </summary>
        private void postItContact_ContactSelected(object sender, EventArgs e)
        {
            postItContact selectedContact = (postItContact)sender;
            if (!selectedContact.Equals(_selectedContact)) //falls auf einen bereits selektierten cPostIt geklickt wird, hatte dieser anders als andere Objekte schon vorher den Focus
            {
                if (_selectedContact != null) _selectedContact.selected = false;
                _selectedContact = selectedContact;
            }
        }

        /// <summary>
        /// portalContactId is the id of the contact row to select after the rebuild, or -1 for
        /// none. If the project row is not in _portalDs, the method returns and the previous
        /// display stays.
        /// </summary>
        protected virtual void refresh(int portalContactId)
        {
            SchemaPortalProject.tProjectRow projectRow = _portalDs.tProject.FindByidisCommon(projectId, _isCommon);
            if (projectRow == null) return;
            _freezeCommon = projectRow.isCommon && !dw.userRights().hasUserRight(5001, rightsT.edit);
            // fillContact adds to the rows held: the contacts of another project or deleted ones must go
            _contactDs.tContact.Clear();
            _contactDs.fillContact(projectId, projectRow.isCommon);
            //Objekte löschen für die der Benutzer keine Berechtigung hat
            dw.userRights().deleteSecretObjects(_contactDs.tContact.combinedCompanyIdColumn, objectT.addrCompany, rightsT.view);
            readOnly = !dw.userRights().allowEditNode(projectId, objectT.portalProject, rightsT.edit);
            try
            {
                // Drawing and layout stay suspended while the old controls are cleared and new
                // ones added; the finally block resumes both even if building throws.
                suspendRedraw();
                SuspendLayout();
                mcPostIt.mergeMenu(null);
                clearAndDisposeControls();

                postItProject postItHeader = null;
                // The header class follows the static display type of the project panel. Event and
                // EventNoLogo use the same class and differ only in the logo flag.
                switch (cPortalPanelProject.projectDisplayType)
                {
                    case cPortalProjectDs.projectDisplayT.Custom:
                        postItHeader = new postItProjectCustom(projectRow);
                        break;
                    case cPortalProjectDs.projectDisplayT.Event:
                        postItHeader = new postItProjectEvent(projectRow, true);
                        break;
                    case cPortalProjectDs.projectDisplayT.EventNoLogo:
                        postItHeader = new postItProjectEvent(projectRow, false);
                        break;
                    case cPortalProjectDs.projectDisplayT.BuildingByProject:
                        postItHeader = new postItProjectBuilding(projectRow);
                        break;
                    case cPortalProjectDs.projectDisplayT.BuildingNoLogo:
                        postItHeader = new postItProjectBuilding2(projectRow, false);
                        break;
                    case cPortalProjectDs.projectDisplayT.BuildingSelvelin:
                        postItHeader = new postItProjectBuilding3(projectRow);
                        break;
                }
                postItHeader.minimized = true; //Es gab einmal die Idee des umschaltbaren minimized-Objektes. In der Darstellung gab es dann aber doch Probleme, so u.a. dass eine Nachricht verdeckt wurde.
                postItHeader.Name = "postItProject";
                postItHeader.TabIndex = 0;
                // The header's publish, hide and delete change the list, which then selects the
                // project again and so rebuilds this header.
                postItHeader.RefreshList = _refreshProjectList;

                // From here the header, spacer and list are added and filled.
                showContacts(postItHeader, portalContactId);
            }
            finally
            {
                ResumeLayout();
                resumeRedraw(true, true);
            }
        }

        /// <summary>
        /// Builds three docked children: the header at the top, an 8-pixel spacer below it, and a
        /// filling, scrolling list panel. The list panel holds a heading for each change of contact
        /// group plus one card per contact row.
        /// </summary>
        protected void showContacts(cDwPanel postItHeader, int portalContactId)
        {
            // The setting holds an int, which mciLayout_Click writes, so it is cast through int to
            // the layout enum.
            cPortalContactDs.contactDisplayT contactDisplayType = (cPortalContactDs.contactDisplayT)(int)dw.dwSetting[settingT.portalContactDisplay];

            //Anzeige für den Projektkopf (Logo, Projekttitel)
            //PostItHeader wird hinzugefügt
            postItHeader.Dock = DockStyle.Top;
            postItHeader.Location = new System.Drawing.Point(0, 0);
            Controls.Add(postItHeader);
            //Falsche Position und Größe auf dt. Monitoren vor Einsetzung
            postItHeader.Width = Width;

            //Abstand zwischen Titelbild und PostIt-Liste
            cDwPanel2 spaceContact = new cDwPanel2
            {
                Dock = DockStyle.Top,
                BackColor = System.Drawing.Color.DarkOrange,
                Enabled = false,
                Location = new System.Drawing.Point(0, postItHeader.Bottom),
                Name = "spaceContact",
                TabIndex = 1,
                TabStop = false,
            };
            Controls.Add(spaceContact);
            // The spacer is placed directly under the header and given its 8-pixel height after
            // being added.
            spaceContact.Top = postItHeader.Bottom;
            spaceContact.Size = new System.Drawing.Size(Width, 8);

            //Panel für die Kontaktliste erzeugen
            _panelContactList = new cDwPanel2
            {
                AutoScroll = true,
                Dock = DockStyle.Fill,
                Location = new System.Drawing.Point(0, spaceContact.Bottom),
                Name = "_panelContactList",
                TabIndex = 2
            };
            _panelContactList.AutoScroll = true;
            Controls.Add(_panelContactList);
            // The list takes the height left below the spacer.
            _panelContactList.Size = new System.Drawing.Size(Width, Height - spaceContact.Bottom);
            // A click on the empty list area resets the menu merge, the same as opening the menu.
            _panelContactList.MouseDown += new System.Windows.Forms.MouseEventHandler(panelContactList_MouseDown);


            //Das DefaultControlLayout ist im Design richtig gesetzt; durch die obige Reihenfolge der Erzeugung wird es aber zerstört. Dies wird durch die Reihenfolge auf den jeweiligen Dimensionen umgesetzt.  Dimension  entsteht zuletzt, ist aber optisch im Hintergund 
            Controls.SetChildIndex(_panelContactList, 0);
            Controls.SetChildIndex(spaceContact, 1);
            Controls.SetChildIndex(postItHeader, 2);

            _panelContactList.SuspendLayout();
            // The grouped layout sorts by group first, so each group gets one heading. The other
            // layouts sort by name, so a heading appears each time the group differs from the
            // previous row in that order.
            DataView view = new DataView(_contactDs.tContact)
            {
                Sort = contactDisplayType == cPortalContactDs.contactDisplayT.ShortAndGrouped ? "contactGroup, compName, name" : "name, compName"
            };
            // top is the running y position, with a 6-pixel gap after each heading or card.
            // Example: a 20-high heading sits at 0, its 50-high card at 26, and the next item at
            // 82.
            int top = 0;
            postItContact selectedPostIt = null;
            VerticalScroll.Value = 0;
            // Starting from an empty string means the first row gets a heading unless its group is
            // itself empty.
            string lastGroup = "";
            for (int i = 0; i < view.Count; i++)
            {
                SchemaPortalContact.tContactRow row = (SchemaPortalContact.tContactRow)view[i].Row;
                if (lastGroup != row.contactGroup)
                {
                    lastGroup = row.contactGroup;
                    // TabIndex 2*i for a heading and 2*i+1 for the card of row i puts the heading
                    // just before its card in tab order.
                    postItContactGroup grp = new postItContactGroup(lastGroup.Trim())
                    {
                        BackColor = System.Drawing.SystemColors.Control,
                        Location = new System.Drawing.Point(0, top),
                        Name = "postItContactGroup" + i.ToString(),
                        TabIndex = 2 * i,
                        Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                            | AnchorStyles.Right)))
                    };
                    // Headings and cards receive refresh so they can rebuild the whole panel after
                    // a change.
                    grp.RefreshList = refresh;
                    grp.mcContainer = mcPostIt;
                    _panelContactList.Controls.Add(grp);
                    grp.Top = top; //weitere Anpassungen anhand der Größe des Name
                    grp.Width = Width;
                    top += grp.Height + 6;
                }
                postItContact postIt = null;
                switch (contactDisplayType)
                {
                    case cPortalContactDs.contactDisplayT.Long:
                        postIt = new postItContactLong(row);
                        break;
                    case cPortalContactDs.contactDisplayT.Short:
                        postIt = new postItContactShort(row, false)
                        {
                            headerBackColor = i % 2 == 0 ? System.Drawing.SystemColors.Control : System.Drawing.SystemColors.Window
                        };
                        break;
                    case cPortalContactDs.contactDisplayT.ShortAndGrouped:
                        postIt = new postItContactShort(row, true);
                        break;
                }
                postIt.Location = new System.Drawing.Point(0, top);
                postIt.Name = "postItContact" + i.ToString();
                postIt.TabIndex = 2 * i + 1;
                postIt.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                postIt.ContactSelected += new System.EventHandler(postItContact_ContactSelected);
                postIt.RefreshList = refresh;
                postIt.mcContainer = mcPostIt;
                postIt.freezeCommon = _freezeCommon;
                _panelContactList.Controls.Add(postIt);
                postIt.Top = top; //weitere Anpassungen anhand der Größe des Name
                postIt.Width = Width;
                // The matching card is only remembered here and selected after layout resumes.
                if (row.id == portalContactId)
                { //die richtige Zeile wird im Folgenden selektiert..
                    selectedPostIt = postIt;
                }
                top += postIt.Height + 6;
                postIt = null;
            }
            _panelContactList.ResumeLayout();
            if (selectedPostIt != null)  //... nachdem das Selektieren im Schleife wegen vorher noch nicht vorhandener Layoutvariablen schiefgeht.
            {
                _panelContactList.ScrollControlIntoView(selectedPostIt);
                selectedPostIt.selected = true;
                // Calling the handler directly updates _selectedContact and deselects any previous
                // card, just as a click would.
                postItContact_ContactSelected(selectedPostIt, new EventArgs());
            }
        }

        /// <summary>
        /// Each pick in the selection dialog passes the chosen id as text to addContact and
        /// rebuilds the list.
        /// </summary>
        protected virtual void selectContact_ItemSelected(object sender, selectionEventArgs e)
        {
            addContact(e.selectedId.ToString());
            refresh(-1);
        }
        /// <summary>
        /// The copy dialog's added rows become an id list for addContact. The list is rebuilt even
        /// when nothing was added.
        /// </summary>
        protected virtual void copyContact_ContactAdded(object sender, contactAddedEventArgs e)
        {
            if (e.addedContactRows.Length > 0)
            { //wenn eine Kontaktzeile existiert, eine Kopie anlegen
                addContact(cIdList.list(e.addedContactRows, "id"));
            }
            refresh(-1);
        }

        private void addContact(string contactIdList)
        {
            // Links each listed contact to _parentId with sequence 0, skipping contacts already
            // linked to that portal project. Example: ids 3 and 5, with 5 already linked, insert
            // only 3, so repeated adds create no duplicates.
            string sqlCopy = string.Format(@"INSERT INTO tPortalProjectContact(portalProjectId, sequence, contactId) SELECT {0} AS portalProjectId, 0 AS sequence, id AS contactId FROM tProjectContact WHERE (id IN ({1})) AND (not (id IN (SELECT contactId FROM tPortalProjectContact WHERE portalProjectId = {0})))", _parentId, contactIdList);
            dw.whDb.execute(sqlCopy);
        }
        private void panelContactList_MouseDown(object sender, MouseEventArgs e)
        {
            mcPostIt.mergeMenu(null);
        }
        /// <summary>
        /// Runs as the menu opens, so item states always reflect the latest refresh.
        /// </summary>
        private void mcPostIt_Popup(object sender, EventArgs e)
        {
            mcPostIt.mergeMenu(null);
            prepareContextMenu(null, sender);
        }
        private void prepareContextMenu(object postIt, object sender)
        { //kann von verschiedenen Ereignissen aufgerufen werden
            // With no portal project row, every item is disabled, including Update and Layout.
            if (_parentId == -1)
            { //kein Kontakt kann erstellt oder verändert werden
                foreach (var mI in mcPostIt.Items)
                    ((ToolStripItem)mI).Enabled = false;
            }
            else
            {
                mciAdd.Enabled = !_freezeCommon;
                // New also needs edit rights on the project; Add and Delete all depend only on the
                // frozen state.
                mciNew.Enabled = !_freezeCommon && !_readOnly;
                mciDeleteAll.Enabled = !_freezeCommon;
                // Refresh and layout stay available whenever a portal project exists, whatever the rights.
                mciUpdate.Enabled = true;
                mciLayout.Enabled = true;
            }
        }

        protected virtual void mciAdd_Click(object sender, EventArgs e)
        {
            // Lists the contacts in _contactTableName whose parentId is contactParentId, with
            // person, contact type and company. They are ordered by contact type sequence, company
            // and person name.
            string sql = string.Format(@"SELECT {1}.id, tAddrPerson.name, tAddrPerson.firstName, tAddrPerson.description, {1}.contactTypeId, tAddrContactType.name AS contactTypeName, tAddrCompany.name AS companyName FROM {1} INNER JOIN tAddrPerson ON {1}.personId = tAddrPerson.id INNER JOIN tAddrContactType ON {1}.contactTypeId = tAddrContactType.id INNER JOIN tAddrCompany ON tAddrPerson.compId = tAddrCompany.id WHERE ({1}.parentId = {0}) ORDER BY tAddrContactType.sequence, tAddrCompany.name, tAddrPerson.name ", contactParentId, _contactTableName);
            using (cUntypedDs contactDs = new cUntypedDs(dw.whDb, false))
            {
                contactDs.ds.openTableSp(_contactTableName, sql);
                DataTable contactTable = contactDs.Tables[_contactTableName];
                // Fills contactTypeName with the localized name for each row's contactTypeId
                // before the dialog shows it.
                dw.dwLocalization().translateColumn(localizationTextT.addrContactType, "name", contactTable, "contactTypeId", "contactTypeName");
                using (fSelectId fSelectId = new fSelectId(contactTable, "id", "name", new string[] {"firstName", "companyName", "contactTypeName" },
                    new string[] { rscCaptions.cPortalPanelContact_mciAddClick1, rscCaptions.cPortalPanelContact_mciAddClick2, rscCaptions.cPortalPanelContact_mciAddClick3},
                    "description", -1, false))
                {
                    fSelectId.allowMultiSelect = true;
                    // With multi-select on, each selection raises ItemSelected, which inserts and
                    // rebuilds at once; OK rebuilds once more.
                    fSelectId.ItemSelected += new fSelectIdBase.selectionEventHandler(selectContact_ItemSelected);
                    if (fSelectId.ShowDialog(this) == DialogResult.OK)
                    {
                        refresh(-1);
                    }
                }
            }
        }

        private void mciNew_Click(object sender, EventArgs e)
        {
            // fCopyContact calls copyContact_ContactAdded for added contacts; a true result
            // triggers one more rebuild.
            if (fCopyContact.start(this, _contactTableName, contactParentId, copyContact_ContactAdded, null)) refresh(-1);
        }

        /// <summary>
        /// The parent id the Add query and the copy dialog use to find source contacts; it defaults
        /// to the selected project.
        /// </summary>
        virtual protected int contactParentId
        {
            get { return projectId; }
        }

        protected virtual void mciDeleteAll_Click(object sender, EventArgs e)
        {
            if (cDwMsg.warning(rscMessages.cPortalPanelContact_mciDeleteAll_Click, System.Windows.Forms.MessageBoxButtons.OKCancel) == DialogResult.Cancel) return;
            // Removes only the links for this portal project from tPortalProjectContact; the
            // source contact rows stay.
            string sql = string.Format(@"DELETE FROM tPortalProjectContact WHERE (portalProjectId = {0})", _parentId);
            dw.whDb.execute(sql);
            refresh(-1);
        }

        private void mciUpdate_Click(object sender, EventArgs e)
        {
            // Rebuilds from the database and reselects the current contact if one is held.
            refresh(_selectedContact == null ? -1 : _selectedContact.portalContactId);
        }

        private void mciLayout_Popup(object sender, EventArgs e)
        {
            // The submenu is rebuilt on each opening, with three items, so the check mark always
            // matches the stored setting.
            mciLayout.DropDownItems.Clear();
            cPortalContactDs.contactDisplayT contactDisplayType = (cPortalContactDs.contactDisplayT)(int)dw.dwSetting[settingT.portalContactDisplay];
            mciLayout.addItem(rscCaptions.cPortalPanelContact_mciLayout1, mciLayout_Click, cPortalContactDs.contactDisplayT.Short).Checked = contactDisplayType == cPortalContactDs.contactDisplayT.Short;
            mciLayout.addItem(rscCaptions.cPortalPanelContact_mciLayout2, mciLayout_Click, cPortalContactDs.contactDisplayT.ShortAndGrouped).Checked = contactDisplayType == cPortalContactDs.contactDisplayT.ShortAndGrouped;
            mciLayout.addItem(rscCaptions.cPortalPanelContact_mciLayout3, mciLayout_Click, cPortalContactDs.contactDisplayT.Long).Checked = contactDisplayType == cPortalContactDs.contactDisplayT.Long;
        }
        private void mciLayout_Click(object sender, EventArgs e)
        {
            // Each item's Tag holds its layout value, which is stored as an int in the shared
            // setting before the list is rebuilt with the same selection.
            dw.dwSetting[settingT.portalContactDisplay] = (int)((IDwMenuItem)sender).Tag;
            refresh(_selectedContact == null ? -1 : _selectedContact.portalContactId);
        }
    }
}
