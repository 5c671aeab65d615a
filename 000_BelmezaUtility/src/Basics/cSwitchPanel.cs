using System;
using System.Windows.Forms;

namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// The switchboard between the modules: the main window and the portal register their record
    /// jumps here, and every other module calls them without knowing who shows the record.
    /// </summary>
    public static partial class cSwitchPanel
    {
        #region Delegates

        public delegate IFWarehouseBase dlgShowFWarehouse(Control sourceCtrl, objectT ot, Action afterOpenDialog);
        public delegate void dlgShowAddress(int companyId, int personId = -1, cShowAddressDetails detail = null);
        public delegate void dlgShowAddrGroup(int groupId);
        public delegate void dlgShowAddressGuid(Guid companyGuid, Guid personGuid);
        public delegate void dlgShowScObject(sIdOt scObject, cShowScObjectDetails detail);
        public delegate bool dlgShowObject(int iObjectType, int objectId, cShowScObjectDetails detail);
        public delegate void dlgShowObjectGuid(int iObjectType, Guid objectGuid);
        public delegate void dlgShowProject(int projectId, cShowProjectDetails details, cShowActivityDetails detailActivity);
        public delegate void dlgShowEvent(int eventId, cShowEventDetails detail = null);
        public delegate void dlgShowProduct(int id, objectT ot, cShowProductDetails detail);
        public delegate void dlgWhShowProject(int projectId, cShowWhProjectDetails detail);
        public delegate void dlgShowActivity(cShowActivityDetails detail);
        public delegate void dlgShowBuilding(int buildId, cShowBuildingDetails detail = null);
        public delegate void dlgShowContract(int contractId, cShowContractDetails detail, cShowActivityDetails detailActivity);
        public delegate void dlgShowService(int serviceId, cShowServiceDetails detail, cShowActivityDetails detailActivity);
        public delegate void dlgShowOrder(int projectId, cShowOrderDetails detail);
        public delegate void dlgShowPM(sIdOt pmItem, cShowPMDetails detail);
        public delegate void dlgShowManPower(int projectId, sIdOt mpItem, cShowManPowerDetails detail);
        public delegate void dlgSetWorkerInfo(bool visible, string msg = null, string toolTip = null);
        public delegate void dlgDisplayQuickView(bool on);
        public delegate int dlgSelectId(IWin32Window owner, int currentId);
        public delegate int dlgGetInt();
        public delegate int[] dlgGetProjectIds(bool selectedOnly);
        public delegate string dlgGetString();
        public delegate void dlgCallByBool(bool b);
        public delegate void dlgCallByString(string s);
        public delegate void dlgNoParam();

        #endregion Delegates

        #region Fields

        /// <summary>Opens (or raises) the main window and shows the module of ot.</summary>
        public static dlgShowFWarehouse ShowFWarehouse;
        public static dlgShowAddress ShowAddress;
        public static dlgShowAddrGroup ShowAddrGroup;
        public static dlgShowAddressGuid ShowAddressGuid;
        public static dlgShowScObject ShowSpeedCalc;
        public static dlgShowObject ShowScObject;
        public static dlgShowObjectGuid ShowScObjectGuid;
        public static dlgShowProject ShowProject;
        public static dlgShowEvent ShowEvent;
        public static dlgShowProduct ShowProduct;
        public static dlgWhShowProject ShowWhProject;
        public static dlgShowActivity ShowActivity;
        public static dlgShowBuilding ShowBuilding;
        public static dlgShowContract ShowContract;
        public static dlgShowService ShowService;
        public static dlgShowOrder ShowOrder;
        public static dlgShowPM ShowPM;
        public static dlgShowManPower ShowManPower;

        /// <summary>Shows or hides the worker-thread note in the main window's status bar.</summary>
        public static dlgSetWorkerInfo setWorkerInfo;

        /// <summary>Saves (true) or refreshes (false) the shown project detail.</summary>
        public static dlgCallByBool savePanelProjectDetail;

        /// <summary>The project selected in the window last activated.</summary>
        public static dlgGetInt GetSelectedProjectId;

        /// <summary>Switches the quick view on or off.</summary>
        public static dlgDisplayQuickView displayQuickView;

        /// <summary>Id pickers of the modules: return the picked id, or currentId when cancelled.</summary>
        public static dlgSelectId SelectProductId;
        public static dlgSelectId SelectContractId;
        public static dlgSelectId SelectServiceId;
        public static dlgSelectId SelectPMId;

        private static Control _mainThreadControl;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Registers the control whose thread runs mainInvoke. The first registration stays until it
        /// is released or disposed, so a later window cannot take over from the portal.
        /// </summary>
        public static void setMainThreadControl(Control ctrl)
        {
            if (_mainThreadControl == null || _mainThreadControl.IsDisposed)
            {
                _mainThreadControl = ctrl;
            }
        }

        /// <summary>Releases the main-thread control.</summary>
        public static void releaseMainThreadControl()
        {
            _mainThreadControl = null;
        }

        /// <summary>Runs d with args on the main-thread control's thread and returns its result.</summary>
        public static object mainInvoke(Delegate d, object[] args)
        {
            if (_mainThreadControl != null && _mainThreadControl.InvokeRequired)
            {
                return _mainThreadControl.Invoke(d, args);
            }
            return d.DynamicInvoke(args);
        }

        /// <summary>
        /// Drops the record jumps of a closing main window. ShowFWarehouse and GetSelectedProjectId
        /// stay when another window (the portal) registered them.
        /// </summary>
        public static void clear()
        {
            if (ownedByMainWindow(ShowFWarehouse)) ShowFWarehouse = null;
            if (ownedByMainWindow(GetSelectedProjectId)) GetSelectedProjectId = null;
            ShowAddress = null;
            ShowAddrGroup = null;
            ShowAddressGuid = null;
            ShowSpeedCalc = null;
            ShowScObject = null;
            ShowScObjectGuid = null;
            ShowProject = null;
            ShowEvent = null;
            ShowProduct = null;
            ShowWhProject = null;
            ShowActivity = null;
            ShowBuilding = null;
            ShowContract = null;
            ShowService = null;
            ShowOrder = null;
            ShowPM = null;
            ShowManPower = null;
            setWorkerInfo = null;
            savePanelProjectDetail = null;
        }

        /// <summary>Whether d runs on the main window or on a control inside it.</summary>
        private static bool ownedByMainWindow(Delegate d)
        {
            return (d?.Target as Control)?.FindForm() is IFWarehouseBase;
        }

        /// <summary>
        /// Shows the record idOt through the registered jump of its module; a type without a jump
        /// only brings the main window forward with that module.
        /// </summary>
        public static void showObject(this IFWarehouseBase fmWarehouse, Control sourceCtrl, sIdOt idOt, cShowObjectDetails objectDetails, cShowActivityDetails activityDetails)
        {
            switch (idOt.ot)
            {
                case objectT.project when ShowProject != null:
                    ShowProject(idOt.id, objectDetails as cShowProjectDetails, activityDetails);
                    break;
                case objectT.address when ShowAddress != null:
                    ShowAddress(idOt.id, -1, objectDetails as cShowAddressDetails);
                    break;
                case objectT.eventLog when ShowEvent != null:
                    ShowEvent(idOt.id, objectDetails as cShowEventDetails);
                    break;
                case objectT.building when ShowBuilding != null:
                    ShowBuilding(idOt.id, objectDetails as cShowBuildingDetails);
                    break;
                case objectT.contract when ShowContract != null:
                    ShowContract(idOt.id, objectDetails as cShowContractDetails, activityDetails);
                    break;
                case objectT.report when ShowService != null:
                    ShowService(idOt.id, objectDetails as cShowServiceDetails, activityDetails);
                    break;
                case objectT.product when ShowProduct != null:
                    ShowProduct(idOt.id, idOt.ot, objectDetails as cShowProductDetails);
                    break;
                case objectT.wh_project when ShowWhProject != null:
                    ShowWhProject(idOt.id, objectDetails as cShowWhProjectDetails);
                    break;
                case objectT.activity when ShowActivity != null:
                    ShowActivity(activityDetails ?? new cShowActivityDetails(idOt.id, idOt.ot));
                    break;
                case objectT.task_processManual when ShowPM != null:
                    ShowPM(idOt, objectDetails as cShowPMDetails);
                    break;
                case objectT.order when ShowOrder != null:
                    ShowOrder(idOt.id, objectDetails as cShowOrderDetails);
                    break;
                default:
                    ShowFWarehouse?.Invoke(sourceCtrl, idOt.ot, null);
                    break;
            }
        }

        #endregion Methods

        #region Nested classes: details handed on with a record jump

        /// <summary>Base of the details handed on with a record jump.</summary>
        public class cShowObjectDetails
        {
        }

        /// <summary>Which activity (or activity event) to show, and whether to bring the activity panel forward.</summary>
        public class cShowActivityDetails : cShowObjectDetails
        {
            public enum callingT { none, fromEventValidation }

            public int id = -1;
            public objectT objectType;
            public int eventId = -1;
            /// <summary>The project to activate first, -1 for none.</summary>
            public int activateProjectId = -1;
            public bool showActivityPanel = true;
            public callingT callingType = callingT.none;

            public cShowActivityDetails()
            {
            }

            public cShowActivityDetails(int id, objectT objectType)
            {
                this.id = id;
                this.objectType = objectType;
            }
        }

        public class cShowAddressDetails : cShowObjectDetails
        {
            /// <summary>The note to open, -1 for none.</summary>
            public int noteId = -1;
            /// <summary>The search form to open in the address tree, or null.</summary>
            public object createSearchForm;
            /// <summary>The search plug-in to open in the address tree, or null.</summary>
            public object createSearchPlugIn;
        }

        public class cShowOrderDetails : cShowObjectDetails
        {
            /// <summary>order, purchase or purchaseInvoice.</summary>
            public objectT otProcessType { get; set; }
        }

        public class cShowProjectDetails : cShowObjectDetails { }
        public class cShowProductDetails : cShowObjectDetails { }
        public class cShowWhProjectDetails : cShowObjectDetails { }
        public class cShowScObjectDetails : cShowObjectDetails { }
        public class cShowEventDetails : cShowObjectDetails { }
        public class cShowBuildingDetails : cShowObjectDetails { }
        public class cShowContractDetails : cShowObjectDetails { }
        public class cShowServiceDetails : cShowObjectDetails { }
        public class cShowPMDetails : cShowObjectDetails { }
        public class cShowManPowerDetails : cShowObjectDetails { }

        #endregion Nested classes: details handed on with a record jump
    }
}
