/*
 * Shows the events of one parent object, or of all parents when the parent id is -1, in a
 * read-only grid limited by a date range, next to a tab control with an event detail tab and a
 * summary tab. fill creates the dataset, loads rows for the parent id and the date range, formats
 * the grid and sets up the attribute summary panel once, then runs the row-changed handler so the
 * detail tab shows the current row. That handler calls showEvent, which caches one detail panel
 * per event kind (appointment, mail, reminder), creates each on demand and disposes all of them
 * whenever the event level of the shown row changes. getEventIdList turns the grid selection, or
 * every row passing the grid filter, into id lists split by event level; these feed the summary
 * panel and supplier valuation. The context menu reloads the grid, refreshes the summary and
 * navigates to the activity or parent object through the cSwitchPanel delegates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Belmeza.Database;
using Belmeza.Event.Validation.Database;
using Belmeza.Activity;
using Belmeza.Activity.Event;
using Belmeza.Utility;
using Belmeza.Utility.ControlLib;
using Belmeza.Utility.Basics;
using static Belmeza.Utility.Basics.cSwitchPanel;
using Belmeza.Utility.Attributes;
using Belmeza.Utility.Excel;
using Belmeza.Event.Validation;
using Belmeza.Event.Validation.Ressources;
using rsc = Belmeza.Event.Validation.Ressources.rscEventValidationMessages;

namespace Belmeza.Event.Validation.Controls
{
    /// <summary>
    /// The panel grid to show the events for a parent table.
    /// </summary>
    internal class cPanelEventValidation : cDwPanelExternal
    {
        #region controls

        /// <summary>
        /// Read-only grid bound to the dataset's tActivityEvent table; its current row drives the
        /// detail tab and its selected rows drive the id lists.
        /// </summary>
        private cDwDataGrid grdEvent;
        private cDwPanel1 pLeft;
        private cGrdFilter grdFltrEvent;
        private cDwSplitter splitter;
        /// <summary>
        /// Holds tbEvent, where the detail panels are added, and tbSummary, which holds the
        /// attribute summary panel.
        /// </summary>
        private cDwTabControl tabEvent;
        private cDwTabPage tbEvent;
        private cDwTabPage tbSummary;
        /// <summary>
        /// Context menu of the grid; fill adds the grid filter's menu item to it at runtime.
        /// </summary>
        private cDwContextMenu mcGrdEvent;
        private cDwPanel1 panelCenter;
        private cDwSelectDateRange selDatRng;
        /// <summary>
        /// Summary panel on tbSummary; it gets the two id lists through delegates that fill
        /// registers.
        /// </summary>
        private cPanelAttrEventValidation pAttrEventValidation;
        private MenuItem mciUpdateSummary;
        /// <summary>
        /// Parent item of the submenu that holds the switch-to-event, switch-to-activity and
        /// switch-to-parent-object items.
        /// </summary>
        private MenuItem mciSwitchTo;
        private MenuItem mciSwitchToEvent;
        private MenuItem mciSwitchToActivity;
        private MenuItem mciSwitchToParentObject;
        private MenuItem mciUpdateGrid;

        #endregion

        #region variables

        /// <summary>
        /// The dataset for events.
        /// </summary>
        private Database.cEventValidationDs _evValDs = null;

        /// <summary>
        /// Is the panel initialized.
        /// </summary>
        private bool _bIsInitialized = false;

        /// <summary>
        /// Panel for showing of the appointments.
        /// </summary>
        private cPanelActivityEventAppointment _panelActivityAppointment = null;

        /// <summary>
        /// Panel of event mail.
        /// </summary>
        private cPanelActivityEventMail _panelActivityEventMail = null;

        /// <summary>
        /// Panel of activity event reminder
        /// </summary>
        private cPanelActivityEventReminder _panelActivityEventReminder = null;

        /// <summary>
        /// enumeration type of last selected event line.
        /// </summary>
        private eventLevelT _lastSelEventLevelType = eventLevelT.unknown;

        /// <summary>
        /// last opened event id
        /// </summary>
        private int _iLastOpenedEventId = -1;

        /// <summary>
        /// id of parent object of event
        /// </summary>
        private int _iParentId = -1;

        /// <summary>
        /// Container of the components.
        /// </summary>
        private IContainer components = null;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public cPanelEventValidation()
        {
            // Only builds the controls and wires their handlers; no data is loaded until fill is
            // called.
            InitializeComponent();
        }

        /// <summary>
        /// Change size of the tabPage events.
        /// </summary>
        protected void ChangeSize()
        {
            // Makes the tab control fill the client area of the center panel; the null check lets
            // the deferred call run harmlessly if the tab control is not there.
            if (tabEvent != null)
                tabEvent.Size = panelCenter.ClientSize;
        }

        /// <summary>
        /// Sets the size of the event tabs after a size change of the center panel.
        /// </summary>
        private void panelCenter_SizeChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Resizing is only posted once the panel sits in a parent; BeginInvoke queues
                // ChangeSize on the UI message loop, so the tab is sized after the current size
                // change has been handled.
                if (panelCenter != null && Parent != null)
                {
                    try
                    {
                        BeginInvoke(new MethodInvoker(ChangeSize));
                    }
                    catch
                    {
                        // ignore any error on BeginInvoke
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors here are only written to debug output, so a failed resize never
                // interrupts the user.
                System.Diagnostics.Debug.WriteLine("error in method cPanelEventValidation.panelCenter_SizeChanged " + ex.Message);
            }
        }

        /// <summary>
        /// fills the panel.
        /// </summary>
        /// <param name="parentId">id of owner.</param>
        public override void fill(Int32 parentId)
        {
            try
            {
                // The dataset is created on the first fill and reused afterwards; updateGrid
                // reloads the same instance and so relies on fill having run first.
                if (_evValDs == null)
                {
                    _evValDs = new Database.cEventValidationDs();
                }

                saveLastVisibleEventPanel();

                 // A missing date bound becomes DateTime.MinValue or DateTime.MaxValue, so it does
                 // not restrict the rows; with both bounds empty, every event of the parent is
                 // loaded.
                 _evValDs.fill(parentId.ToString(), selDatRng.isDtStartNull ? DateTime.MinValue : selDatRng.dtStart,
                                                    selDatRng.isDtEndNull ? DateTime.MaxValue : selDatRng.dtEnd);
                // The parent id is stored before formatGrdEvents runs, so on the first fill with
                // parent id -1 the company column is added; updateGrid later reloads with this
                // stored id.
                _iParentId = parentId;

                // Setup runs only once, after the first successful pass; later fills with another
                // parent id keep the columns built for the first one.
                if (!_bIsInitialized)
                {
                    // The grid must be bound here before the summary panel is filled below,
                    // because getEventIdList reads the grid's rows.
                    formatGrdEvents();

                    pAttrEventValidation.attrLevel = attrLevelT.eventValidationEvent;
                    pAttrEventValidation.readOnly = true;
                    // The two delegates let the summary panel fetch the activity-level and
                    // group-level id lists itself whenever it needs them.
                    pAttrEventValidation.init(new cAttrEventValuationDs(dw.whDb, attrLevelT.eventValidationEvent),
                                                    new cPanelAttrEventValidation.dlgGetParentIdListFill(getActivityEventIdList),
                                                    new cPanelAttrEventValidation.dlgGetParentIdListFill(getActivityGroupEventIdList));
                    pAttrEventValidation.excelId = (exportT)78;
                    pAttrEventValidation.initAdminCall(true, cPanelActivityBase.mmiActivityEventAttribute_prepareUsageQuery);
                    pAttrEventValidation.fill(getActivityEventIdList(), getActivityGroupEventIdList());

                    _bIsInitialized = true;
                }

                // Calls the row-changed handler directly with empty arguments so the detail tab
                // matches the grid's current row after the reload; the handler ignores its
                // arguments.
                grdEvent_rowChanged(this, new RowChangedEventArgs(null, null));
            }
            catch
            {
                // Any failure only shows a generic error; if it happens before the flag is set,
                // the one-time setup is tried again on the next fill.
                cDwMsg.error(rsc.cPanelEventValidation_fill_error);
            }
        }

        /// <summary>
        /// Binds the grid to the event table and builds its table style, adding columns in the
        /// order they appear on screen; called only once from fill.
        /// </summary>
        private void formatGrdEvents()
        {
            grdEvent.DataSource = _evValDs;
#pragma warning disable CS0618
            // CS0618 is the compiler warning for members marked obsolete; it is silenced for the
            // DataGrid table style calls up to the restore below.
            SchemaEventValidation.tActivityEventDataTable actEvTable = _evValDs.tActivityEvent;
            grdEvent.DataMember = actEvTable.TableName;

            grdEvent.ReadOnly = true;
            grdEvent.dataView.AllowDelete = false;

            System.Windows.Forms.DataGridTableStyle dgTableStyle = grdEvent.createTableStyle(actEvTable.TableName);

            // The parent-object column shows an icon status computed per row by
            // getEventParentObject instead of the raw value.
            new cDwDataGridEventParentObjectColumn(dgTableStyle, grdEvent,
                            actEvTable.parentObjectTypeNameColumn.ColumnName, rsc.activityParentObjectTypeColumn,
                            100, null,
                            new cDWDataGridTextStatusColumn.dlgGetStatus(getEventParentObject));

            // The company column is only useful when events of several parents are listed, which
            // is the case for parent id -1.
            if (_iParentId == -1)
            {
                grdEvent.addTextColumn(dgTableStyle,
                                            actEvTable.companyNameColumn.ColumnName, rsc.supplierNameColumn,
                                            100, null);
            }

            // Event dates show date and time and cannot be edited in the grid.
            new cDwDataGridDatePickerColumn(dgTableStyle, grdEvent,
                                                                        actEvTable.eventDateColumn.ColumnName, rsc.eventDateColumn,
                                                                        100, null)
            {
                dateOnly = false,
                readOnly = true
            };

            grdEvent.addTextColumn(dgTableStyle,
                                            actEvTable.eventTypeNameColumn.ColumnName, rsc.eventTypeNameColumn,
                                            100, null );
            grdEvent.addTextColumn(dgTableStyle,
                                        actEvTable.nameColumn.ColumnName, rsc.nameColumn,
                                        100, null);
            grdEvent.addTextColumn(dgTableStyle,
                                        actEvTable.parentNameColumn.ColumnName, rsc.activityParentNameColumn,
                                        100, null);
            grdEvent.addTextColumn(dgTableStyle,
                                        actEvTable.activityTypeColumn.ColumnName, rsc.activityTypeNameColumn,
                                        100, null);
            grdEvent.addBoolColumn(dgTableStyle,
                                        actEvTable.lapsedColumn.ColumnName, rsc.lapsedColumn,
                                        80, null, true);
            grdEvent.addTextColumn(dgTableStyle,
                                        actEvTable.userRoleColumn.ColumnName, rsc.userRoleColumn,
                                        100, null);
            grdEvent.addTextColumn(dgTableStyle,
                                        actEvTable.agentNameColumn.ColumnName, rsc.agentNameColumn,
                                        100, null);
#pragma warning restore CS0618
            // The style is added only after all its columns exist, so the grid lays out the
            // complete set at once.
            grdEvent.TableStyles.Add(dgTableStyle);

            grdEvent.autoResize = true;
            // The column bound to "name" takes up the remaining width when the grid resizes.
            grdEvent.columnAutoResize(true, "name");
            grdEvent.ContextMenu = mcGrdEvent;
            // The filter's menu item is added after the designer's items, so it is the last entry
            // of the context menu.
            grdEvent.ContextMenu.MenuItems.Add(grdFltrEvent.createShowFilterMenuItem(grdEvent));
            
            // Saved grid settings are applied only now, when the table style and its columns
            // exist.
            grdEvent.restoreSettings(this);
        }

        private void cPanelEventValidation_Unload(object sender, System.EventArgs e)
        {
            // On unload the grid and splitter layout are saved so the Load handler and
            // formatGrdEvents can restore them next time.
            grdEvent.saveSettings();
            splitter.saveSettings();
            saveLastVisibleEventPanel();
        }

        private void cPanelEventValidation_Load(object sender, System.EventArgs e)
        {
            //DESIGN MODUS
            if (dw.whDb == null) return;

            // The return above skips this in the designer, where no database is set.
            splitter.restoreSettings(this);
        }

        private void grdEvent_rowChanged(object sender, RowChangedEventArgs e)
        {
            saveLastVisibleEventPanel();

            // currentRow is null when the grid is empty; showEvent then hides every detail panel.
            SchemaEventValidation.tActivityEventRow evRow = (SchemaEventValidation.tActivityEventRow)grdEvent.currentRow;
            showEvent(evRow);

            // Remembers the shown event so updateGrid can select the same row again after a
            // reload; -1 means none.
            _iLastOpenedEventId = (evRow != null ? evRow.id : -1);
        }

        private void selDatRng_ValueChanged(object sender, EventArgs e)
        {
            //update only if both date fields are filled with a valid date or if both date fields are empty
            if ((!selDatRng.isDtStartNull && !selDatRng.isDtEndNull) ||
                (selDatRng.isDtStartNull && selDatRng.isDtEndNull))
            {
                // Example: after only a start date is entered, nothing reloads; the grid reloads
                // once the end date is set too, or once the start date is cleared again.
                updateGrid();
            }
        }

        /// <summary>
        /// switches to the parent object.
        /// </summary>
        /// <param name="actEvRow">table row of activity event grid.</param>
        private void switchToParentObject(SchemaEventValidation.tActivityEventRow actEvRow, cShowActivityDetails actShowDet)
        {
            // Parent types other than project, contract and service, and a missing type, do nothing.
            if (actEvRow.IsparentObjectTypeNull())
                return;
            // The row's type value is cast to objectT; only project, contract and service lead
            // anywhere.
            switch ((objectT)actEvRow.parentObjectType)
            {
                case objectT.project:
                    // For a project parent, if the caller put a project id into the details and a
                    // ShowActivity handler is registered, the activity is opened within that
                    // project; otherwise the project itself is shown.
                    if (actShowDet.activateProjectId != -1 && cSwitchPanel.ShowActivity != null)
                    {
                        cSwitchPanel.ShowActivity(actShowDet);
                    }
                    else
                    {
                        // With no ShowProject handler registered, the null-conditional call does
                        // nothing.
                        cSwitchPanel.ShowProject?.Invoke(actEvRow.parentObjectId, new cShowProjectDetails(), null);
                    }
                    break;
                case objectT.contract:
                    // Contract and service targets also receive the activity details, so the
                    // target view can use them.
                    cSwitchPanel.ShowContract?.Invoke(actEvRow.parentObjectId, new cShowContractDetails(), actShowDet);
                    break;
                case objectT.service:
                    cSwitchPanel.ShowService?.Invoke(actEvRow.parentObjectId, new cShowServiceDetails(), actShowDet);
                    break;
            }
        }

        /// <summary>
        /// returns the icon status of the row's parent type for the parent object column
        /// </summary>
        private int getEventParentObject(System.Data.DataRow row)
        {
            if (row == null)
                return -1;

            SchemaEventValidation.tActivityEventRow actEvRow = (SchemaEventValidation.tActivityEventRow)row;
            if (actEvRow.IsparentObjectTypeNull())
                return -1;

            // Maps the parent type to an icon status: contract gives 2, project gives 1, service
            // gives 3; any other type, a missing type or a null row gives -1.
            return (actEvRow.parentObjectType == (int)objectT.contract ? 2 :
                (actEvRow.parentObjectType == (int)objectT.project ? 1 :
                 (actEvRow.parentObjectType == (int)objectT.service ? 3 : -1)));
        }

        private void saveLastVisibleEventPanel()
        {
        }

        /// <summary>
        /// shows event panel
        /// </summary>
        /// <param name="actEvRow">all members used</param>
        private void showEvent(SchemaEventValidation.tActivityEventRow actEvRow)
        {
            // With no row, the cached panels are only hidden, not disposed, so they can be reused
            // for the next row.
            if (actEvRow == null)
            {
                //hide all event panels
                if (_panelActivityAppointment != null)
                    _panelActivityAppointment.Visible = false;
                if (_panelActivityEventMail != null)
                    _panelActivityEventMail.Visible = false;
                if (_panelActivityEventReminder != null)
                    _panelActivityEventReminder.Visible = false;
            }
            else
            {
                // When the event level differs from the last shown row's level, all three cached
                // panels are closed and disposed, so the next event gets a newly set-up panel.
                // Example: moving from an activity-level appointment to a group-level appointment
                // rebuilds the appointment panel.
                if (actEvRow.eventLevel != (int)_lastSelEventLevelType)
                {
                    //changes were saved before. and new panel is taken
                    if (_panelActivityAppointment != null)
                    {
                        _panelActivityAppointment.formClosing();
                        _panelActivityAppointment.Dispose();
                        _panelActivityAppointment = null;
                    }

                    if (_panelActivityEventMail != null)
                    {
                        _panelActivityEventMail.formClosing();
                        _panelActivityEventMail.Dispose();
                        _panelActivityEventMail = null;
                    }

                    if (_panelActivityEventReminder != null)
                    {
                        _panelActivityEventReminder.formClosing();
                        _panelActivityEventReminder.Dispose();
                        _panelActivityEventReminder = null;
                    }

                    _lastSelEventLevelType = (eventLevelT)actEvRow.eventLevel;
                }

                // Layout is suspended while panels are hidden, created and shown; the finally
                // block resumes it even on the early returns below.
                SuspendLayout();
                try
                {
                    //show "selected" event panel

                    if (_panelActivityAppointment != null)
                        _panelActivityAppointment.Visible = false;
                    if (_panelActivityEventMail != null)
                        _panelActivityEventMail.Visible = false;
                    if (_panelActivityEventReminder != null)
                        _panelActivityEventReminder.Visible = false;

                    // Appointment and recall share the appointment panel, mail call and mail
                    // notation share the mail panel, and reminders have their own panel.
                    switch ((eventT)actEvRow.eventType)
                    {
                        case eventT.appointment:
                        case eventT.recall:
                            if (_panelActivityAppointment == null)
                            { //not initialized

                                // A new panel is created and passed to initEventPanel, which adds
                                // it to tbEvent and loads the event. If loading fails, the panel
                                // stays cached but hidden, so the next row of this kind uses the
                                // else branch.
                                _panelActivityAppointment = new cPanelActivityEventAppointment();

                                //mandatory before initEventPanel
                                if (!initEventPanel(_panelActivityAppointment, actEvRow))
                                    return;

                                _panelActivityAppointment.AutoScroll = true;
                                // initEventPanel sized the panel to the tab, so this sets the
                                // scroll threshold: scrollbars appear when the tab becomes smaller
                                // than that size.
                                _panelActivityAppointment.AutoScrollMinSize = _panelActivityAppointment.Size;
                            }
                            else
                            {
                                //initialized

                                if (!_panelActivityAppointment.showEvent(actEvRow.id, (eventT)actEvRow.eventType,
                                                                         (eventLevelT)actEvRow.eventLevel, /*editEnabled*/ true))
                                    return;

                                _panelActivityAppointment.Visible = true;
                            }

                            break;
                        case eventT.mailCall:
                        case eventT.mailNotation:
                            if (_panelActivityEventMail == null)
                            {

                                _panelActivityEventMail = new cPanelActivityEventMail();

                                //mandatory before initEventPanel
                                if (!initEventPanel(_panelActivityEventMail, actEvRow))
                                    return;

                                _panelActivityEventMail.AutoScroll = true;
                                _panelActivityEventMail.AutoScrollMinSize = _panelActivityEventMail.Size;
                            }
                            else
                            {
                                if (!_panelActivityEventMail.showEvent(actEvRow.id, (eventT)actEvRow.eventType,
                                                                 (eventLevelT)actEvRow.eventLevel, /*editEnabled*/ true))
                                    return;

                                _panelActivityEventMail.Visible = true;
                            }

                            break;
                        case eventT.reminder:
                            if (_panelActivityEventReminder == null)
                            {
                                _panelActivityEventReminder = new cPanelActivityEventReminder();

                                //mandatory before initEventPanel, because
                                //- configures extend panel etc.. for events in initEventPanel
                                if (!initEventPanel(_panelActivityEventReminder, actEvRow))
                                    return;

                                _panelActivityEventReminder.AutoScroll = true;
                                _panelActivityEventReminder.AutoScrollMinSize = _panelActivityEventReminder.Size;
                            }
                            else
                            {
                                if (!_panelActivityEventReminder.showEvent(actEvRow.id, (eventT)actEvRow.eventType,
                                                                 (eventLevelT)actEvRow.eventLevel, /*editEnabled*/ true))
                                    return;

                                _panelActivityEventReminder.Visible = true;
                            }
                            break;
                        default:
                            // For an unknown event type a message names the type value, and every
                            // panel stays hidden.
                            cDwMsg.info(rsc.cPanelEventValidation_showEvent_unknownEventType, actEvRow.eventType);
                            return;
                    }
                }
                finally
                {
                    ResumeLayout();
                }
            }
        }

        /// <summary>
        /// common things for init panel
        /// </summary>
        /// <param name="panel">panel to show</param>
        /// <param name="actEvRow">data of row</param>
        /// <returns>a value indicating if panel could be init. If yes no error occured.</returns>
        private bool initEventPanel(cPanelActivityEventBase panel, SchemaEventValidation.tActivityEventRow actEvRow)
        {
            // Marks the panel as used for event validation before it loads an event; the callers'
            // comments say this must precede showEvent.
            panel.eventValidation = true;
            // The size is taken from the event tab minus the panel's margins; the caller copies
            // this size into AutoScrollMinSize, while Dock Fill makes the panel follow the tab's
            // size afterwards.
            panel.Size = new Size(tbEvent.Width - panel.Margin.Horizontal, tbEvent.Height - panel.Margin.Vertical);
            panel.Dock = DockStyle.Fill;
            panel.Location = new System.Drawing.Point(0, 0);
            panel.Name = "panelActivityEvent";
            panel.panelDefaultVisible = false;
            panel.TabIndex = 0;
            // The panel is added to the tab before the event is loaded, so it stays in the tab
            // even when loading fails.
            tbEvent.addControl(panel);

            // Loads the event with editing enabled; false tells the caller to stop without showing
            // the panel.
            if (!panel.showEvent(actEvRow.id, (eventT)actEvRow.eventType, (eventLevelT)actEvRow.eventLevel, true))
                return false;
            panel.Visible = true;

            return true;
        }

        /// <summary>
        /// Reloads the dataset for the stored parent id and the current date range, keeping the
        /// grid's binding and trying to keep the selected event.
        /// </summary>
        private void updateGrid()
        {
            // The binding is remembered so it can be restored in the finally block below.
            object grdData = grdEvent.DataSource;
            DataTable dtGrd = grdEvent.dataView.Table;

            try
            {
                // BeginLoadData turns off notifications, index upkeep and constraints on the table
                // while the dataset is refilled; the grid is unbound meanwhile.
                dtGrd.BeginLoadData();

                grdEvent.DataSource = null;

                _evValDs.fill(_iParentId.ToString(), selDatRng.isDtStartNull ? DateTime.MinValue : selDatRng.dtStart,
                                                    selDatRng.isDtEndNull ? DateTime.MaxValue : selDatRng.dtEnd);
            }
            finally
            {
                // Runs even if the refill throws: load mode is ended and the grid is bound to the
                // same source and table again.
                dtGrd.EndLoadData();
                if (grdEvent.DataSource == null)
                {
                    grdEvent.DataSource = grdData;
                    grdEvent.DataMember = dtGrd.TableName;
                }
            }

            try
            {
                // Selects the last opened event again by its id; if this throws a
                // NullReferenceException, only a debug line is written and the grid keeps the row
                // it has.
                grdEvent.setCurrentRowById(_iLastOpenedEventId, _evValDs.tActivityEvent.idColumn, false);
            }
            catch (System.NullReferenceException)
            {
                System.Diagnostics.Debug.WriteLine(
                    "cPanelEventValidation.updateGrid: current row for grid event could not be set");
            }

            // Brings the detail tab in line with whatever row is current after the reload.
            grdEvent_rowChanged(this, new RowChangedEventArgs(null, null));
        }

        /// <summary>
        /// gets the event ids for activity level.
        /// </summary>
        private string getActivityEventIdList()
        {
            return getEventIdList(eventLevelT.Activity);
        }

        /// <summary>
        /// gets the event ids for activity group level.
        /// </summary>
        private string getActivityGroupEventIdList()
        {
            return getEventIdList(eventLevelT.ActivityGroup);
        }

        /// <summary>
        /// gets the event ids concatenated as a string.
        /// </summary>
        /// <param name="evtLvlTyp">event level type. e.g. activity event or activity group event.</param>
        private string getEventIdList(eventLevelT evtLvlTyp)
        {
            // Without a grid there are no rows, so an empty list is returned.
            if (grdEvent == null)
                return "";

            // build idList for selected entries or for all if nothing selected
            DataRow[] rows = grdEvent.getSelectedRows();
            // With nothing selected, every row that passes the grid's current RowFilter is used,
            // so filtered criteria such as a date range can drive the calculation.
            if (rows == null || rows.Length == 0)
            {
                //nothing selected, then take all, 
                //  so selection of criteria like equal date can be used for calc
                rows = grdEvent.dataView.Table.Select(grdEvent.dataView.RowFilter);
            }

            if ((rows == null) || (rows.Length == 0))
                return "";

            List<int> liListIds = new List<int>();
            foreach (DataRow row in rows)
            {
                SchemaEventValidation.tActivityEventRow actEvRow = (SchemaEventValidation.tActivityEventRow)row;
                // Only rows of the requested level are taken. Example: rows with ids 5, 7 and 9 at
                // levels Activity, ActivityGroup and Activity give ids 5 and 9 for Activity and id
                // 7 for ActivityGroup.
                if (actEvRow.eventLevel == ( int) evtLvlTyp)
                {
                    liListIds.Add(actEvRow.id);
                }
            }
            // An empty string means no ids; callers test its Length.
            if (liListIds.Count == 0)
                return "";

            return cIdList.list(liListIds.ToArray());  // id list
        }

        /// <summary>
        /// Collects both id lists and passes them, with this panel as owner, to the dataset's
        /// supplier valuation.
        /// </summary>
        internal void createSupplierValuation()
        {
            try
            {
                string supplierValtnActEventIds = getActivityEventIdList();
                string supplierValtnActGrpEventIds = getActivityGroupEventIdList();

                // The valuation stops only when both lists are empty. Example: when only
                // group-level events are selected, the activity list is empty but the valuation
                // still runs.
                if ((supplierValtnActEventIds.Length == 0) && (supplierValtnActGrpEventIds.Length == 0))
                {
                    cDwMsg.info(this, rsc.noLineSelected);
                    return;
                }

                _evValDs.createSupplierValuation(supplierValtnActEventIds, supplierValtnActGrpEventIds, this);
            }
            catch (Exception ex)
            {
                cDwMsg.error(rsc.cPanelEventValidation_createSupplierValuation_error, ex);
            }
        }

        /// <summary>
        /// Before the menu opens, summary and switch-to are disabled for an empty view; the reload
        /// item and the filter item stay enabled.
        /// </summary>
        private void mcGrdEvent_Popup(object sender, System.EventArgs e)
        {
            // context menu
            if (grdEvent.dataView.Count == 0)
            {
                mciUpdateSummary.Enabled = false;
                mciSwitchTo.Enabled = false;
            }
            else
            {
                if (!mciUpdateSummary.Enabled) mciUpdateSummary.Enabled = true;
                if (!mciSwitchTo.Enabled) mciSwitchTo.Enabled = true;


                SchemaEventValidation.tActivityEventRow dr = (SchemaEventValidation.tActivityEventRow)grdEvent.currentRow;

                if (dr != null)
                {
                    // The activity item is labelled for the current row's level; a row of neither
                    // level keeps the previous label.
                    if (dr.eventLevel == (int)eventLevelT.Activity)
                    {
                        mciSwitchToActivity.Text = rsc.activityItemName;
                    }
                    if (dr.eventLevel == (int)eventLevelT.ActivityGroup)
                    {
                        mciSwitchToActivity.Text = rsc.activityGroupItemName;
                    }
                    if (!dr.IsparentObjectTypeNull())
                    {
                        // The parent-object item shows the name of the parent type; a row without
                        // a type keeps the previous label.
                        mciSwitchToParentObject.Text = ((objectT)dr.parentObjectType).name() ;
                    }
                }
            }
        }

        private void mciUpdateSummary_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Requeries the summary for the selected rows, or for all filtered rows, and then
                // brings the summary tab to the front.
                pAttrEventValidation.requery(getActivityEventIdList(), getActivityGroupEventIdList());

                tabEvent.SelectedTab = tbSummary;
            }
            catch (Exception exc)
            {
                cDwMsg.error(this, rsc.cPanelEventValidation_mciUpdateSummary_error, exc);
            }
        }

        private void mciSwitchToEvent_Click(object sender, System.EventArgs e)
        {
            grdEvent.setCurrentRow(null);

            SchemaEventValidation.tActivityEventRow actEvRow = (SchemaEventValidation.tActivityEventRow)grdEvent.currentRow;
            if (actEvRow == null)
                return;

            // The details carry the project id for project parents, the id and object type of the
            // event's activity or activity group, the calling type and the event id, so the target
            // view can open this very event.
            cShowActivityDetails activityDetails = new cShowActivityDetails();
            if (!actEvRow.IsparentObjectTypeNull() && actEvRow.parentObjectType == (int)objectT.project)
            {
                activityDetails.activateProjectId = actEvRow.parentObjectId;
            }
            activityDetails.callingType = cShowActivityDetails.callingT.fromEventValidation;
            if (actEvRow.eventLevel == (int)eventLevelT.Activity)
            {
                activityDetails.id = actEvRow.parentId;
                activityDetails.objectType = objectT.activity;
            }
            if (actEvRow.eventLevel == (int)eventLevelT.ActivityGroup)
            {
                activityDetails.id = actEvRow.parentId;
                activityDetails.objectType = objectT.activityGroup;
            }
            activityDetails.eventId = actEvRow.id;
            // Navigation follows the parent type, so an event whose parent is not project,
            // contract or service leads nowhere.
            switchToParentObject(actEvRow, activityDetails);
        }

        private void mciSwitchToActivity_Click(object sender, System.EventArgs e)
        {
            try
            {
                grdEvent.setCurrentRow(null);

                SchemaEventValidation.tActivityEventRow actEvRow = (SchemaEventValidation.tActivityEventRow)grdEvent.currentRow;
                if (actEvRow == null)
                    return;

                // Same details as in the switch to the event, but without the calling type and
                // event id; failures here are reported through a message.
                cShowActivityDetails activityDetails = new cShowActivityDetails();
                if (!actEvRow.IsparentObjectTypeNull() && actEvRow.parentObjectType == (int)objectT.project)
                {
                    activityDetails.activateProjectId = actEvRow.parentObjectId;
                }
                if (actEvRow.eventLevel == (int)eventLevelT.Activity)
                {
                    activityDetails.id = actEvRow.parentId;
                    activityDetails.objectType = objectT.activity;
                }
                if (actEvRow.eventLevel == (int)eventLevelT.ActivityGroup)
                {
                    activityDetails.id = actEvRow.parentId;
                    activityDetails.objectType = objectT.activityGroup;
                }
                switchToParentObject(actEvRow, activityDetails);
            }
            catch (Exception exc)
            {
                cDwMsg.error(this, rsc.cPanelEventValidation_mciSwitchToActivity_error, exc);
            }
        }

        private void mciSwitchToParentObject_Click(object sender, System.EventArgs e)
        {
            grdEvent.setCurrentRow(null);

            SchemaEventValidation.tActivityEventRow actEvRow = (SchemaEventValidation.tActivityEventRow)grdEvent.currentRow;
            // Without a parent object id there is nothing to switch to.
            if (actEvRow == null || actEvRow.IsparentObjectIdNull())
                return;

            // The details are new and get no values here; the target depends only on the row's
            // parent type and parent object id.
            switchToParentObject(actEvRow, new cShowActivityDetails());
        }
        private void mciUpdateGrid_Click(object sender, EventArgs e)
        {
            // Reloads with the current date range whatever state its two fields are in, unlike the
            // date range handler.
            updateGrid();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed when present; base.Dispose releases the control
            // together with its child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region designer

        /// <summary>
        /// Creates the layout: pLeft holds the date range, the filter and the grid; panelCenter
        /// holds the tab control with the event and summary tabs; a splitter sits between them. It
        /// also builds the context menu with its submenu and wires every handler, and applies the
        /// resource values for layout and text.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(cPanelEventValidation));
            grdEvent = new cDwDataGrid();
            pLeft = new cDwPanel1();
            selDatRng = new cDwSelectDateRange();
            grdFltrEvent = new cGrdFilter();
            splitter = new cDwSplitter();
            tabEvent = new cDwTabControl();
            tbEvent = new cDwTabPage();
            tbSummary = new cDwTabPage();
            pAttrEventValidation = new cPanelAttrEventValidation();
            mcGrdEvent = new cDwContextMenu();
            mciUpdateSummary = new MenuItem();
            mciSwitchTo = new MenuItem();
            mciSwitchToEvent = new MenuItem();
            mciSwitchToActivity = new MenuItem();
            mciSwitchToParentObject = new MenuItem();
            mciUpdateGrid = new MenuItem();
            panelCenter = new cDwPanel1();
            ((ISupportInitialize)grdEvent).BeginInit();
            pLeft.SuspendLayout();
            tabEvent.SuspendLayout();
            tbSummary.SuspendLayout();
            ((ISupportInitialize)pAttrEventValidation).BeginInit();
            panelCenter.SuspendLayout();
            SuspendLayout();

            // grdEvent
            resources.ApplyResources(grdEvent, "grdEvent");
            grdEvent.autoResize = false;
            grdEvent.BackgroundColor = SystemColors.Window;
            grdEvent.CaptionBackColor = SystemColors.ControlLight;
            grdEvent.DataMember = "";
            grdEvent.HeaderForeColor = SystemColors.ControlText;
            grdEvent.minWidth = 0;
            grdEvent.Name = "grdEvent";
            grdEvent.rowChanged += new RowChangedEventHandler(grdEvent_rowChanged);

            // pLeft
            pLeft.Controls.Add(selDatRng);
            pLeft.Controls.Add(grdFltrEvent);
            pLeft.Controls.Add(grdEvent);
            resources.ApplyResources(pLeft, "pLeft");
            pLeft.Name = "pLeft";

            // selDatRng
            selDatRng.format = " ";
            resources.ApplyResources(selDatRng, "selDatRng");
            selDatRng.displayMode = cDwSelectDateRange.displayModeT.horizontal;
            selDatRng.Name = "selDatRng";
            selDatRng.ValueChanged += new EventHandler(selDatRng_ValueChanged);

            // grdFltrEvent
            grdFltrEvent.fixedReadOnly = true;
            resources.ApplyResources(grdFltrEvent, "grdFltrEvent");
            grdFltrEvent.Name = "grdFltrEvent";

            // splitter
            resources.ApplyResources(splitter, "splitter");
            splitter.Name = "splitter";
            splitter.TabStop = false;

            // tabEvent
            tabEvent.Controls.Add(tbEvent);
            tabEvent.Controls.Add(tbSummary);
            tabEvent.DrawMode = TabDrawMode.Normal;
            tabEvent.frameColor = Color.Empty;
            resources.ApplyResources(tabEvent, "tabEvent");
            tabEvent.Name = "tabEvent";
            tabEvent.SelectedIndex = 0;

            // tbEvent
            resources.ApplyResources(tbEvent, "tbEvent");
            tbEvent.Name = "tbEvent";
            tbEvent.UseVisualStyleBackColor = true;

            // tbSummary
            tbSummary.Controls.Add(pAttrEventValidation);
            resources.ApplyResources(tbSummary, "tbSummary");
            tbSummary.Name = "tbSummary";
            tbSummary.UseVisualStyleBackColor = true;

            // pAttrEventValidation
            resources.ApplyResources(pAttrEventValidation, "pAttrEventValidation");
            pAttrEventValidation.Name = "pAttrEventValidation";
            pAttrEventValidation.textOrientation = Orientation.Vertical;

            // mcGrdEvent
            mcGrdEvent.MenuItems.AddRange(new MenuItem[] { mciUpdateSummary, mciSwitchTo, mciUpdateGrid });
            mcGrdEvent.vParam = null;
            mcGrdEvent.Popup += new EventHandler(mcGrdEvent_Popup);

            // mciUpdateSummary
            mciUpdateSummary.Index = 0;
            resources.ApplyResources(mciUpdateSummary, "mciUpdateSummary");
            mciUpdateSummary.Click += new EventHandler(mciUpdateSummary_Click);

            // mciSwitchTo
            mciSwitchTo.Index = 1;
            mciSwitchTo.MenuItems.AddRange(new MenuItem[] { mciSwitchToEvent, mciSwitchToActivity, mciSwitchToParentObject });
            resources.ApplyResources(mciSwitchTo, "mciSwitchTo");

            // mciSwitchToEvent
            mciSwitchToEvent.Index = 0;
            resources.ApplyResources(mciSwitchToEvent, "mciSwitchToEvent");
            mciSwitchToEvent.Click += new EventHandler(mciSwitchToEvent_Click);

            // mciSwitchToActivity
            mciSwitchToActivity.Index = 1;
            resources.ApplyResources(mciSwitchToActivity, "mciSwitchToActivity");
            mciSwitchToActivity.Click += new EventHandler(mciSwitchToActivity_Click);

            // mciSwitchToParentObject
            mciSwitchToParentObject.Index = 2;
            resources.ApplyResources(mciSwitchToParentObject, "mciSwitchToParentObject");
            mciSwitchToParentObject.Click += new EventHandler(mciSwitchToParentObject_Click);

            // mciUpdateGrid
            mciUpdateGrid.Index = 2;
            resources.ApplyResources(mciUpdateGrid, "mciUpdateGrid");
            mciUpdateGrid.Click += new EventHandler(mciUpdateGrid_Click);

            // panelCenter
            panelCenter.Controls.Add(tabEvent);
            resources.ApplyResources(panelCenter, "panelCenter");
            panelCenter.Name = "panelCenter";
            panelCenter.SizeChanged += new EventHandler(panelCenter_SizeChanged);

            // cPanelEventValidation
            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(panelCenter);
            Controls.Add(splitter);
            Controls.Add(pLeft);
            Name = "cPanelEventValidation";
            resources.ApplyResources(this, "$this");
            Unload += new EventHandler(cPanelEventValidation_Unload);
            Load += new EventHandler(cPanelEventValidation_Load);
            ((ISupportInitialize)grdEvent).EndInit();
            pLeft.ResumeLayout(false);
            tabEvent.ResumeLayout(false);
            tbSummary.ResumeLayout(false);
            ((ISupportInitialize)pAttrEventValidation).EndInit();
            panelCenter.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
