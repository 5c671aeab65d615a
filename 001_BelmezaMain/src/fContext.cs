/*
 * A modal dialog lists each context kind as one grid row, showing the id currently held in the
 * shared dw.context with a code and display name looked up from the database. The constructor
 * fills an in-memory tContext table from dw.context and resolves each row's code and name through
 * getContextName. It then accepts the changes and binds the table to the grid through format.
 * Clicking a row's name button opens a selection dialog for that kind. A chosen id goes into the
 * row, whose code and name are then looked up again, and for most kinds it is also written back
 * into dw.context.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Belmeza.Utility;
using Belmeza.Utility.ControlLib;
using static Belmeza.Utility.dw;
using Belmeza.Utility.Basics;
using Belmeza.Address;



using SchemaContext = Belmeza.Main.Context.SchemaContext;
using rscContextCaptions = Belmeza.Main.Context.Resources.rscContextCaptions;
using rscContextMessages = Belmeza.Main.Context.Resources.rscContextMessages;
using rscContextGridColumns = Belmeza.Main.Context.Resources.rscContextGridColumns;




namespace Belmeza.Main {
    /// <summary>
    /// Steuerkontext !!!
    /// Enthaelt ids der Objekte
    /// </summary>
    public class fContext: Belmeza.Utility.ControlLib.fTableEdit {
        /// <summary>
        /// Holds the single tContext table shown by the grid; it is created once per form and
        /// handed to the base class as its list dataset.
        /// </summary>
        private readonly SchemaContext _contextDs = new SchemaContext();
        
        // -------------------------------
        public fContext() {
            
            InitializeComponent();
            // Each Rows.Add passes, in column order, the kind (stored as contextId), its caption,
            // the current id from dw.context, and empty code and name that getContextName then
            // fills. Rows are added in this fixed order, which is not the enum order (AssetSN is
            // the third row but has value 17).
            getContextName((SchemaContext.tContextRow) _contextDs.tContext.Rows.Add(
                contextT.Project, rscContextCaptions.ContextName_Project, dw.context.projectId, "", ""));
           getContextName((SchemaContext.tContextRow) _contextDs.tContext.Rows.Add(
                contextT.Product, rscContextCaptions.ContextName_Product, dw.context.productId, "", ""));
            getContextName((SchemaContext.tContextRow) _contextDs.tContext.Rows.Add(
                contextT.AssetSN, rscContextCaptions.ContextName_AssetSN, dw.context.assetSNId, "", ""));
            getContextName((SchemaContext.tContextRow) _contextDs.tContext.Rows.Add(
                contextT.Company, rscContextCaptions.ContextName_Company, dw.context.companyId, "", ""));
            getContextName((SchemaContext.tContextRow) _contextDs.tContext.Rows.Add(
                contextT.Person, rscContextCaptions.ContextName_Person, dw.context.personId, "", ""));
            getContextName((SchemaContext.tContextRow) _contextDs.tContext.Rows.Add(
                contextT.Event, rscContextCaptions.ContextName_Event, dw.context.eventId, "", ""));
            getContextName((SchemaContext.tContextRow) _contextDs.tContext.Rows.Add(
                contextT.Transport, rscContextCaptions.ContextName_Transport, dw.context.transportId, "", ""));
            getContextName((SchemaContext.tContextRow) _contextDs.tContext.Rows.Add(
                contextT.Cart, rscContextCaptions.ContextName_Cart, dw.context.cartId, "", ""));
            getContextName((SchemaContext.tContextRow) _contextDs.tContext.Rows.Add(
                contextT.Revision, rscContextCaptions.ContextName_Revision, dw.context.scRevisionId, "", ""));
            getContextName((SchemaContext.tContextRow) _contextDs.tContext.Rows.Add(
                contextT.Building, rscContextCaptions.ContextName_Building, dw.context.buildId, "", ""));
            getContextName((SchemaContext.tContextRow) _contextDs.tContext.Rows.Add(
                contextT.Contract, rscContextCaptions.ContextName_Contract, dw.context.contractId, "", ""));
            getContextName((SchemaContext.tContextRow) _contextDs.tContext.Rows.Add(
                contextT.Service, rscContextCaptions.ContextName_Service, dw.context.serviceId, "", ""));
            getContextName((SchemaContext.tContextRow) _contextDs.tContext.Rows.Add(
                contextT.PM, rscContextCaptions.ContextName_PM, dw.context.pmId, "", ""));
            getContextName((SchemaContext.tContextRow) _contextDs.tContext.Rows.Add(
                contextT.ActivityGroup, rscContextCaptions.ContextName_ActivityGroup, dw.context.activityGroup.id, "", ""));
            getContextName((SchemaContext.tContextRow) _contextDs.tContext.Rows.Add(
                contextT.ActivityGroupEvent, rscContextCaptions.ContextName_ActivityGroupEvent, dw.context.activityGroupEvent.id, "", ""));
            getContextName(
                (SchemaContext.tContextRow) _contextDs.tContext.Rows.Add(
                    contextT.Activity, rscContextCaptions.ContextName_Activity, dw.context.activity.id, "", ""));
            getContextName((SchemaContext.tContextRow) _contextDs.tContext.Rows.Add(
                contextT.ActivityEvent, rscContextCaptions.ContextName_ActivityEvent,
                dw.context.activityEvent.id, "", ""));
            getContextName((SchemaContext.tContextRow) _contextDs.tContext.Rows.Add(
                contextT.Milestone, rscContextCaptions.ContextName_Milestone, dw.context.activityMilestone.id, "", ""));
            getContextName((SchemaContext.tContextRow) _contextDs.tContext.Rows.Add(
                contextT.MpPerson, rscContextCaptions.ContextName_MpPerson, dw.context.mpPersonId, "", ""));
            getContextName((SchemaContext.tContextRow) _contextDs.tContext.Rows.Add(
                contextT.MpHotel, rscContextCaptions.ContextName_MpHotel, dw.context.mpHotelId, "", ""));
            
            // Marks all twenty freshly filled rows as unchanged, so the table starts without
            // pending edits.
            _contextDs.tContext.AcceptChanges();

            // Handed to the base class field before format binds the grid.
            _ListDs = _contextDs;
            format();
        }
        
        /// <summary>
        /// Only forwards to the base class; the form owns no extra resources.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            base.Dispose( disposing );
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fContext));
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.SuspendLayout();
            // 
            // grdMain
            // 
            resources.ApplyResources(this.grdMain, "grdMain");
            // 
            // cmdOk
            // 
            resources.ApplyResources(this.cmdOk, "cmdOk");
            // 
            // cmdCancel
            // 
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            // 
            // grdFltrMain
            // 
            resources.ApplyResources(this.grdFltrMain, "grdFltrMain");
            // 
            // cmdAccept
            // 
            resources.ApplyResources(this.cmdAccept, "cmdAccept");
            // 
            // fContext
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "fContext";
            this.saveFormPosition = true;
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
        // -------------------------------
        public void format() { // DataGrid formatieren
            // The view forbids adding and deleting rows, so the grid always shows exactly the
            // twenty rows built in the constructor.
            _viewList = new DataView (_contextDs.tContext);
            grdMain.DataSource = _viewList;
            // Sorting is off, so rows keep the constructor's order on screen.
            grdMain.AllowSorting = false;
            _viewList.AllowDelete = false;
            _viewList.AllowNew = false;
            //-------------------------
            DataGridTableStyle dTableStyleL = grdMain.createTableStyle("tContext");
            // Caption and code are read-only; the only interaction is the button in the name
            // column.
            grdMain.addTextColumn(dTableStyleL, "contextName", rscContextGridColumns.fContext_Main_contextName, 100).ReadOnly = true;
            grdMain.addCodeColumn(dTableStyleL, "code", rscContextGridColumns.fContext_Main_code, 100).ReadOnly = true;
            // The name column draws a text cell with a button, and its click event is routed to
            // name_CellButtonClicked.
            cDwDataGridTextButtonColumn dTextBtnName = new cDwDataGridTextButtonColumn(
                dTableStyleL, grdMain, "name", rscContextGridColumns.fContext_Main_name, 70);
            dTextBtnName.CellButtonClicked += new DataGridCellButtonClickEventHandler(name_CellButtonClicked);
            grdMain.TableStyles.Add(dTableStyleL);
            //-----------------------
            grdMain.autoResize = true;
            // The name column absorbs spare width, and saved grid settings are restored only after
            // the table style has been added.
            grdMain.columnAutoResize(true, "name");
            grdMain.restoreSettings(this);
        }
        
        // -------------------------------
        protected override void OnClosing( System.ComponentModel.CancelEventArgs e) {
            // Only forwards to the base class; nothing is saved on close.
            base.OnClosing(e);
        }
        
        // -------------------------------
        private void name_CellButtonClicked(object sender, DataGridCellButtonClickEventArgs e)
        {
            // The row is taken from the grid's current row, not from the event arguments.
            SchemaContext.tContextRow dataRow = (SchemaContext.tContextRow)grdMain.currentRow;
            // -1 means no selection; each selector below is expected to return -1 on cancel, and
            // only another value changes the row after the switch.
            int id = -1;

            switch ((contextT)dataRow.contextId)
            {
                case (contextT.Project):
                    // The project cannot be changed from this dialog; a message is shown and id
                    // stays -1.
                    cDwMsg.info(rscContextMessages.fContext_nameCellBtnClicked1);
                    break;
                    
                case (contextT.Product):
                    // The product selector starts from the row's current id; dw.context changes
                    // only if something was chosen.
                    id = cSwitchPanel.SelectProductId(this, dataRow.id);
                    if (id != -1) {
                        context.productId = id;
                    }
                    break;                    
                case (contextT.AssetSN):
                    // The row's id is passed paired with the WarehouseItemList object type.
                    id =
                        Belmeza.Warehouse.cWarehouseBaseConnect.iWarehouseBase.selectProductId(this,
                                                                                          new sIdOt(dataRow.id,
                                                                                                    objectT.
                                                                                                        WarehouseItemList),
                                                                                          objectT.NO_ONE);
                    if (id != -1) {
                        context.assetSNId = id;
                    }
                    break;
                    
                case (contextT.Company):
                    id = fCopyContact.selectCompanyID(this);
                    if (id != -1) {
                        context.companyId = id;
                    }
                    break;
                    
                case (contextT.Person):
                    // A person can only be chosen after a company, because the list is restricted
                    // to contact persons of context.companyId; setPersonId stores both ids
                    // together.
                    if (context.companyId != -1) {
                        id = fCopyContact.selectPersonID(this, "vAddrContactPerson", context.companyId);
                        if (id != -1) {
                            context.setPersonId(context.companyId, id);
                        }
                    } else {
                        cDwMsg.warning(rscContextMessages.fContext_nameCellBtnClicked2);
                    }
                    break;
                    
                case (contextT.Event):
                    id = Belmeza.Event.cEventBaseConnect.iEventBase.selectEvent(this, context.eventId);
                    if (id != -1) {
                        context.eventId = id;
                    }
                    break;
                    
                case (contextT.Transport):
                    // The filter is built as text from the current project, e.g. projectId 12
                    // gives "projectId = 12"; the row's id is the preselection.
                    id = fSelectId.selectId(whDb, "tWhTransport", "projectId = " + context.projectId, dataRow.id);
                    if (id != -1) {
                        context.transportId = id;
                    }
                    break;
                    
                case (contextT.Cart):
                    // Carts are limited to those whose parent is the current project and whose
                    // parent type is the integer value of objectT.WarehouseProject.
                    id = fSelectId.selectId(whDb, "tCart", 
                        "(parentId = " + context.projectId + ") AND (parentObjectType = " +
                         (int) objectT.WarehouseProject+ ")", dataRow.id);
                    if (id != -1) {
                        context.cartId = id;
                    }
                    break;
                    
                case (contextT.Revision):
                    // Revisions come from a separate connection and can only be chosen when scDb
                    // exists; otherwise only a message is shown.
                    if (scDb != null) {
                        id = fSelectId.selectId(scDb, "tRevision", null, dataRow.id);
                        if (id != -1) {
                            context.scRevisionId = id;
                        }
                    } else {
                        cDwMsg.info(rscContextMessages.fContext_nameCellBtnClicked3);
                    }
                    break;
                    
                case (contextT.Building):
                    id = Belmeza.Building.cBuildingSelect.selectBuildingId(this, context.buildId);
                    if (id != -1) {
                        context.buildId = id;
                    }
                    break;
                    
                case (contextT.Contract):
                    id = cSwitchPanel.SelectContractId(this, context.contractId);
                    if (id != -1) {
                        context.contractId = id;
                    }
                    break;

                case (contextT.Service):
                    id = cSwitchPanel.SelectServiceId(this, context.serviceId);
                    if (id != -1) {
                        context.serviceId = id;
                    }
                    break;
                    
                case (contextT.PM):
                    id = cSwitchPanel.SelectPMId(this, context.pmId);
                    if (id != -1) {
                        context.pmId = id;
                    }
                    break;
                case (contextT.ActivityGroup):
                    // The activity kinds open the selector with no preselection (-1) and the
                    // object type; a chosen id updates only the grid row, not dw.context.
                    id = Belmeza.Activity.fSelectActivity.selectActivityObject(this, -1, objectT.ActivityGroup);
                    break;
                    
                case (contextT.ActivityGroupEvent):
                    id = Belmeza.Activity.fSelectActivity.selectActivityObject(this, -1, objectT.ActivityGroupEvent);
                    break;
                    
                case (contextT.Activity):
                    id = Belmeza.Activity.fSelectActivity.selectActivityObject(this, -1, objectT.Activity);
                    break;
                    
                case (contextT.Milestone):
                    id = Belmeza.Activity.fSelectActivity.selectActivityObject(this, -1, objectT.Milestone);
                    break;
                case (contextT.ActivityEvent):
                    id = Belmeza.Activity.fSelectActivity.selectActivityObject(this, -1, objectT.ActivityEvent);
                    break;
                // Both kinds are display-only: id stays -1, so the row is left untouched.
                case contextT.MpPerson:
                case contextT.MpHotel:
                    cDwMsg.info("Auswahl von Personalplanungsobjekten nicht verfügbar, nur Anzeige");
                    break;
            }
            // The row takes the new id, its code and name are looked up again, and AcceptChanges
            // keeps it unchanged so no pending edit remains.
            if ( id != -1) {
                dataRow.id = id;
                getContextName(dataRow);
                dataRow.AcceptChanges();
            }
            // Set on every path, whether or not a selection was made.
            e.cancel= true;
        }
        
        // -------------------------------
        private void getContextName(SchemaContext.tContextRow contextRow) {
            // Fills the row's code and name from the kind stored in contextId and its id. The
            // lookups use whDb, except revisions, which use scDb.
            try {
                // DBNull converts to an empty string, so kinds without a code, or rows skipped
                // below, end up with empty text.
                object code = Convert.DBNull;
                object name = Convert.DBNull;
                // An id of -1 means nothing is set for this kind, so no lookup runs.
                if (contextRow.id != -1) {
                switch ((contextT) contextRow.contextId) {
                    case contextT.Project:
                        code = whDb.dLookupSQL("code", "tProject", "id = " + contextRow.id, Convert.DBNull);
                        name = whDb.dLookupSQL("name", "tProject", "id = " + contextRow.id, Convert.DBNull);
                        break;
                    case (contextT.Product):
                        // Products are found by their folderId column, not by id.
                        code = whDb.dLookupSQL("code", "tProduct", "folderId = " + contextRow.id, Convert.DBNull);
                        name = whDb.dLookupSQL("name", "tProduct", "folderId = " + contextRow.id, Convert.DBNull);
                        break;
                    case contextT.AssetSN:
                        // The asset serial number uses dLookup with a separate key column; its
                        // name serves as both code and name.
                        code = whDb.dLookup("name", "tWhAssetSN", "id", contextRow.id);
                        name = code;
                         break;
                
                    case (contextT.Company):
                        object custCode = whDb.dLookupSQL("custCode", "tAddrCompany", "id = " + contextRow.id, Convert.DBNull);
                        object suppCode = whDb.dLookupSQL("supplierCode", "tAddrCompany", "id = " + contextRow.id, Convert.DBNull);
                        string code_Separator = "";
                        // The separator is used only when both codes are non-empty, e.g. custCode
                        // "K1" and supplierCode "S2" give "K1 / S2", while only "K1" gives "K1".
                        if (custCode.ToString() != "" && suppCode.ToString() != "") {
                            code_Separator = " / ";
                        }
                        code = custCode.ToString() + code_Separator + suppCode.ToString();
                            
                        name = whDb.dLookupSQL("name", "tAddrCompany", "id = " + contextRow.id, Convert.DBNull);
                        break;
                    case (contextT.Person):
                        // A person's name is the surname, a space, then the first name; if both
                        // are missing the result is a single space.
                        name = whDb.dLookupSQL("name", "tAddrPerson", "id = " + contextRow.id, Convert.DBNull).ToString()
                               + " " + whDb.dLookupSQL("firstName", "tAddrPerson", "id = " + contextRow.id, Convert.DBNull).ToString();
                        break;
                    case contextT.Event:
                        name = whDb.dLookupSQL("name", "tEvent", "id = " + contextRow.id, Convert.DBNull);
                        break;
                    case contextT.Transport:
                        name = whDb.dLookupSQL("name", "tWhTransport", "id = " + contextRow.id, Convert.DBNull);
                        break;
                    case contextT.Cart:
                        name = whDb.dLookupSQL("name", "tCart", "id = " + contextRow.id, Convert.DBNull);
                        break;
                    case contextT.Revision:
                        // Without the scDb connection the name stays DBNull and shows as empty.
                        if (scDb == null) {
                            break;
                        }
                        name = scDb.dLookupSQL("name", "tRevision", "id = " + contextRow.id, Convert.DBNull);
                        break;
                    case contextT.Building:
                        name = whDb.dLookupSQL("name", "tBuilding", "id = " + contextRow.id, Convert.DBNull);
                        break;
                    case contextT.Contract:
                        code = whDb.dLookupSQL("code", "tContract", "id = " + contextRow.id, Convert.DBNull);
                        name = whDb.dLookupSQL("name", "tContract", "id = " + contextRow.id, Convert.DBNull);
                        break;
                    case contextT.Service:
                        code = whDb.dLookupSQL("code", "tService", "id = " + contextRow.id, Convert.DBNull);
                        name = whDb.dLookupSQL("name", "tService", "id = " + contextRow.id, Convert.DBNull);
                        break;
                    case contextT.PM:
                        name = whDb.dLookupSQL("name", "tPM", "id = " + contextRow.id, Convert.DBNull);
                          break;
                    case contextT.ActivityGroup:
                        name = whDb.dLookupSQL("name", "tActivityGroup", "id = " + contextRow.id, Convert.DBNull);
                        break;
                    case contextT.ActivityGroupEvent:
                        // COALESCE falls back to the description when the name is null.
                        name = whDb.dLookupSQL("COALESCE(name, description)", "tActivityGroupEvent", "id = " + contextRow.id, Convert.DBNull);
                         break;
                    case contextT.Activity:
                    // Activities and milestones are both looked up in tActivityMaster.
                    case contextT.Milestone:                    
                        name = whDb.dLookupSQL("name", "tActivityMaster", "id = " + contextRow.id, Convert.DBNull);
                        break;
                    case contextT.ActivityEvent:
                        name = whDb.dLookupSQL("COALESCE(name, description)", "tActivityEvent", "id = " + contextRow.id, Convert.DBNull);
                        break;

                    case contextT.MpPerson:
                        name = whDb.dLookupSQL("name", "tMpPerson", "id = " + contextRow.id, Convert.DBNull);
                        break;
                    case contextT.MpHotel:
                        name = whDb.dLookupSQL("name", "tMpHotel", "id = " + contextRow.id, Convert.DBNull);
                        break;
                    }
                }
                // Both fields are written only after all lookups for the kind have succeeded.
                contextRow.code = code.ToString();
                contextRow.name = name.ToString();            
            }catch (Exception exc){
                // Any failure during lookup or conversion shows an error naming the row's caption,
                // and both fields are cleared instead of being left stale.
                cDwMsg.error(rscContextMessages.fContext_getContextName1, contextRow.contextName, exc);
                contextRow.code = "";
                contextRow.name = "";
            }
            
        }
        
        // -------------------------------
        protected override void saveTableChanges() {
        }
        /// <summary>
        /// The values are what the rows store in contextId, and both switches cast them back. Row
        /// order comes from the constructor, not from these numbers.
        /// </summary>
        private enum contextT:int {
            Project =  0,
            Product =  1,
            Company =  2,
            Person =  3,
            Event =  4,
            Transport =  5,
            Cart =  6,
            Revision =  7,
            Building =  8,
            Contract =  9,
            Service = 10,
            ActivityGroup = 11,
            ActivityGroupEvent = 12,
            Activity = 13,
            ActivityEvent = 14,
            Milestone = 15, 
            PM = 16, 
            AssetSN = 17,
            MpPerson = 18,
            MpHotel = 19
        }
        // -------------------------------
        public static void start (IWin32Window owner) {
            // The using block disposes the form once the modal dialog returns.
            using(fContext f = new fContext()) {
                f.ShowDialog( owner);
            }

        }

    }
    
}
