/*
 * Main application window that hosts one content panel per licensed module and switches between
 * them from the File menu, the toolbar or cSwitchPanel navigation requests. Apart from
 * panelProject, every panel is created lazily by a panelX factory once its licence check passes,
 * and the factory passes it to insertControl. A displayPanelX method then suspends redraw, hides
 * the other panels through showPanel, tints the status bar and initialises the panel once. The
 * constructor registers the showX methods as cSwitchPanel delegates so other code can open an
 * object here. Each showX marshals to the UI thread with Invoke, saves pending edits, checks the
 * licence and then navigates the shown panel. Menu and toolbar clicks share the _syncMM reentrancy
 * flag, and most switches run Validate first so pending edits are committed before the visible
 * panel changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Belmeza.Activity;
using Belmeza.Activity.Timing;
using Belmeza.Address;
using Belmeza.Building;
using Belmeza.cadProject;
using Belmeza.Calculation;
using Belmeza.Contract;
using Belmeza.crosscom;
using Belmeza.Database;
using Belmeza.Event;
using Belmeza.Futura.Tools;
using Belmeza.ManPower;
using Belmeza.OrderProcessing.Administration;
using Belmeza.PM;
using Belmeza.Project;
using Belmeza.Project.News;
using Belmeza.Service;
using Belmeza.SpeedCalc;
using Belmeza.Utility;
using Belmeza.Utility.Appointments;
using Belmeza.Utility.Attributes;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;
using Belmeza.Utility.Excel;
using Belmeza.Utility.Import;
using Belmeza.Utility.Info;
using Belmeza.Utility.Reminder;
using Belmeza.Warehouse;
using static Belmeza.Utility.Basics.cSwitchPanel;

namespace Belmeza.Main;

/// <summary>
/// Implements IFWarehouse and IFWarehouseBase so outside code can reach module panels, save and
/// refresh through this form; OnLoad publishes the instance as dw.fmWarehouse and OnClosing sets
/// that back to null.
/// </summary>
public class fWarehouse : fDwForm, IFWarehouse, IFWarehouseBase
{
	private cDwToolStripMenuItem mmiFile;

	private cDwToolStripMenuItem mmiTerminate;

	private cDwToolStripMenuItem mmiHelpMain;

	private ImageList imgButton16;

	private cDwToolStripMenuItem mmiProduct;

	private cDwToolStripMenuItem mmiAddress;

	private cDwToolStripMenuItem mmiEvent;

	private cDwToolStripMenuItem mmiBuilding;

	private cDwToolStripMenuItem mmiProject;

	private cDwToolStripMenuItem mmiExtraMain;

	private cDwToolStripMenuItem mmiViewMain;

	private cDwToolStripMenuItem mmiViewUpdate;

	/// <summary>
	/// Designer-created project panel and the only panel that exists from the start; every lazily
	/// created panel is passed to insertControl with it as the reference control.
	/// </summary>
	internal cPanelProject panelProject;

	private cDwToolStrip tbarProject;

	private cDwToolStripButton tbbProject;

	private cDwToolStripButton tbbProduct;

	private cDwToolStripButton tbbWhPrj;

	private cDwToolStripMenuItem mmiWarehouse;

	private ToolTip toolTip1;

	private cDwToolStripMenuItem menuItem1;

	private cDwToolStripMenuItem mmiSpeedCalc;

	private cDwToolStripButton tbbSpeedCalc;

	private cDwToolStripButton tbbSpeedCalcProject;

	private cDwToolStripMenuItem mmiSpeedCalcProject;

	private cDwToolStripMenuItem mmiFutuPrice;

	private cDwToolStripMenuItem mmiExtraAttrType;

	private cDwToolStripMenuItem mmiExtraAttr;

	private cDwToolStripMenuItem mmiExtraAttrVar;

	private cDwToolStripMenuItem mmiAddrAttribute;

	private cDwToolStripButton tbbAddress;

	private cDwToolStripButton tbbEvent;

	private cDwToolStripButton tbbActivity;

	private cDwToolStripMenuItem mmiExtraNewsAdmin;

	private cDwToolStripMenuItem mmiExtraAttribute;

	private cDwToolStripMenuItem mmiExtraLinkListUser;

	private cDwToolStripMenuItem mmiExtraLinkListCommon;

	private cDwToolStripMenuItem mmiExtraLinkList;

	private cDwToolStripMenuItem mmiActivity;

	private cDwToolStripMenuItem mmiReminder;

	private cDwToolStripMenuItem mmiExtraContext;

	private cDwToolStripButton tbbPortal;

	private cDwToolStripMenuItem mmiExtraAttrFile;

	private cDwToolStripMenuItem mmiExtraDwIndex;

	private cDwToolStripButton tbbBuilding;

	private cDwToolStripMenuItem mmiViewQuickView;

	private cDwToolStripMenuItem mmiViewQuickViewOn;

	private cDwToolStripMenuItem mmiViewQuickViewOff;

	private cDwToolStripMenuItem mmiContract;

	private cDwToolStripButton tbbContract;

	private cDwToolStripButton tbbOrder;

	private cDwToolStripButton tbbPurchase;

	private cDwToolStripButton tbbService;

	private cDwToolStripMenuItem mmiService;

	private cDwToolStripButton tbbPurchaseInvoice;

	private cDwToolStripMenuItem menuItem10;

	private cDwToolStripMenuItem mmiOrder;

	private MenuStrip mmMain;

	private IContainer components = null;

	private cDwToolStripSeparator mmiLine1;

	private cDwToolStripSeparator mmiLine2;

	private cDwToolStripSeparator mmiLine3;

	private cDwToolStripSeparator mmiLine4;

	private cDwToolStripSeparator menuItem3;

	private ToolStripContainer toolStripContainer1;

	private cDwToolStripButton tbbPM;

	private cDwToolStripMenuItem mmiPM;

	private cDwToolStripSeparator toolStripSeparator1;

	private cDwToolStripSeparator toolStripSeparator2;

	private cDwToolStripSeparator toolStripSeparator3;

	private cDwToolStripSeparator toolStripSeparator4;

	private cDwStatusStrip statusBar;

	private ToolStripStatusLabel lblApplication;

	private ToolStripStatusLabel lblUser;

	private cDwToolStripButton cmdSave;

	private cDwToolStripMenuItem mmiCleanupStore;

	private ToolStripStatusLabel lblWorkerThread;

	private ToolStripProgressBar statusBarWorkerThread;

	private cDwToolStripMenuItem mmiExtraCSVMultiImport;

	private cDwToolStripMenuItem mmiExtraImportPackage;

	private cDwToolStripMenuItem mmiExtraDwCommonVariable;

	private cDwToolStripButton tbbManPower;

	private cDwToolStripMenuItem mmiManPower;

	private ToolStripMenuItem dummyToolStripMenuItem;

	private cDwToolStripMenuItem mailToolStripMenuItem;

	private cDwToolStripMenuItem mciExtraWizards;

	private cDwToolStripButton tbbTravelCost;

	private cDwToolStripMenuItem mmiPurchase;

	private cDwToolStripMenuItem mmiPurchaseInvoice;

	private cDwToolStripMenuItem mmiTravelCost;

	private cDwToolStripSeparator cDwToolStripSeparator1;

	private cDwToolStripSeparator cDwToolStripSeparator2;

	private ImageList imgButton32;

	private cDwToolStripMenuItem mmiViewLargeIconsToggle;

	public cDwSetting dwSetting;

	/// <summary>
	/// Set from dw.whDb in OnLoad and left null when OnLoad found no database; it is the database
	/// handed to the init calls of the project, address, activity, building, contract, event and
	/// service panels.
	/// </summary>
	private cWhDb _whDb;

	/// <summary>
	/// Portal form given to the public constructor; tbbPortal_Click brings it up after showing this
	/// window.
	/// </summary>
	private readonly fDwForm _fmPortal;

	/// <summary>
	/// Menu item from the cad project factory, added once to the Extra menu when the site holds
	/// dw_displayItems_format; it stays null otherwise or when the factory returns null.
	/// </summary>
	private cDwToolStripMenuItem _mmiUstn;

	/// <summary>
	/// Reentrancy flag for the menu and toolbar handlers: while one handler is switching panels, a
	/// nested or repeated click returns at once. Each handler clears it in its finally block, so an
	/// exception cannot leave the menus locked.
	/// </summary>
	private bool _syncMM;

	/// <summary>
	/// The module panel fields below stay null until their factory first succeeds. Once created,
	/// each panel is kept for the life of the form, except _panelCalcProject, which panelScProject
	/// rebuilds when the active project changes.
	/// </summary>
	private cPanelAddress _panelAddress;

	private cPanelEvent _panelEvent;

	private cPanelBuilding _panelBuilding;

	private cPanelContract _panelContract;

	private IPanelService _panelService;

	private cPanelActivity _panelActivity;

	private cPanelSpeedCalc _panelSpeedCalc;

	private cPanelCalcProject _panelCalcProject;

	private cDwPanelExternal _panelProduct;

	private cDwPanelExternal _panelWhProject;

	private cDwPanelExternal _panelPM;

	private cPanelManPower _panelManPower;

	private IPanelOrder _panelOrder;

	private IPanelOrder _panelPurchase;

	private IPanelPurchaseInvoice _panelPurchaseInvoice;

	private IPanelTravelCost _panelTravelCost;

	/// <summary>
	/// Non-null once the Extra menu has been opened; mmiExtraMain_Popup uses it as the sign that
	/// the settings and user sub-menus were already added.
	/// </summary>
	private cSettingContextMenu _mciSettings;

	private cUserContextMenu _mciUser;

	/// <summary>
	/// True while suspendRedrawContentPermanent holds the content panel frozen.
	/// suspendRedrawContent and resumeRedrawContent do nothing while it is set, so a display method
	/// cannot resume redraw in the middle of the long operation.
	/// </summary>
	private bool _redrawSuspendPermanent;

	/// <summary>
	/// Fixed order of the panel-specific main menus. mainMenuIndex walks this list to find where a
	/// menu belongs relative to those already in mmMain, so a new module menu needs its name added
	/// here at the intended position.
	/// </summary>
	private static readonly string[] mainMenuNames = new string[14]
	{
		"mmiProjectMain", "mmiAddressMain", "mmiActivityMain", "mmiProductMain", "mmiWarehouseMain", "mmiOrderMain", "mmiEventMain", "mmiBuildingMain", "mmiContractMain", "mmiServiceMain",
		"mmiPMMain", "mmiManPowerMain", "mmiSpeedCalcMain", "mmiCalcProjectMain"
	};

	private delegate bool dlgValidate();

	/// <summary>
	/// True with the combined dw_project | dw_order_processing_license user licence, or with a user
	/// address licence plus a site project licence. It drives the Project menu entry, its toolbar
	/// button and the licence check in showProject.
	/// </summary>
	internal static bool anyProjectLic
	{
		get
		{
			IUserRights uRight = dw.userRights();
			return uRight.checkLic(licenseT.dw_project | licenseT.dw_order_processing_license) || (uRight.checkLic(licenseT.dw_address) && uRight.checkSiteLic(licenseT.dw_project));
		}
	}

	/// <summary>
	/// User event licence, or a site event licence as long as the user is not flagged noLic; the
	/// building, product, contract and service properties below follow the same pattern with their
	/// own flags.
	/// </summary>
	private bool hasLicPanelEvent
	{
		get
		{
			IUserRights uRight = dw.userRights();
			return uRight.checkLic(licenseT.dw_event) || (uRight.checkSiteLic(licenseT.dw_event) && !uRight.noLic);
		}
	}

	private bool hasLicPanelBuilding
	{
		get
		{
			IUserRights uRight = dw.userRights();
			return uRight.checkLic(licenseT.dw_building) || (uRight.checkSiteLic(licenseT.dw_building) && !uRight.noLic);
		}
	}

	private bool hasLicPanelProduct
	{
		get
		{
			IUserRights uRight = dw.userRights();
			return uRight.checkLic(licenseT.dw_product_inventory | licenseT.dw_load) || (uRight.checkSiteLic(licenseT.dw_product_inventory | licenseT.dw_load) && !uRight.noLic);
		}
	}

	/// <summary>
	/// Warehouse-project licence test with flags chosen by the caller: dw_load alone for
	/// objectT.wh_project, dw_warehouse | dw_load for the menu, the toolbar and showWhProject.
	/// </summary>
	private bool hasLicPanelWhProduct(licenseT neededLic)
	{
		return dw.checkLic(neededLic);
	}

	private bool hasLicPanelContract
	{
		get
		{
			IUserRights uRight = dw.userRights();
			return uRight.checkLic(licenseT.dw_contract) || (uRight.checkSiteLic(licenseT.dw_contract) && !uRight.noLic);
		}
	}

	private bool hasLicPanelService
	{
		get
		{
			IUserRights uRight = dw.userRights();
			return uRight.checkLic(licenseT.dw_service) || (uRight.checkSiteLic(licenseT.dw_service) && !uRight.noLic);
		}
	}

	private bool hasLicPanelPM => dw.checkLic(licenseT.dw_PM);

	private bool hasLicPanelManPower => dw.checkLic(licenseT.dw_manPower);

	/// <summary>
	/// Speed calc and calc project share the same dw_load | dw_validityLoad check, so both panels
	/// are either available together or not at all.
	/// </summary>
	private bool hasLicPanelSpeedCalc => dw.checkLic(licenseT.dw_load | licenseT.dw_validityLoad);

	private bool hasLicPanelScProject => dw.checkLic(licenseT.dw_load | licenseT.dw_validityLoad);

	private bool hasLicPanelActivity => dw.checkLic(licenseT.dw_activity);

	/// <summary>
	/// Needs the user project or order-processing licence and, on top of it,
	/// cOrderDocumentTypeRights.hasOrderLicense; hasLicPanelPurchase below is the same with
	/// hasPurchaseLicense.
	/// </summary>
	private bool hasLicPanelOrder
	{
		get
		{
			IUserRights uRight = dw.userRights();
			return uRight.checkLic(licenseT.dw_project | licenseT.dw_order_processing_license) && cOrderDocumentTypeRights.hasOrderLicense;
		}
	}

	private bool hasLicPanelPurchase
	{
		get
		{
			IUserRights uRight = dw.userRights();
			return uRight.checkLic(licenseT.dw_project | licenseT.dw_order_processing_license) && cOrderDocumentTypeRights.hasPurchaseLicense;
		}
	}

	/// <summary>
	/// Purchase invoices depend on the site licence alone; no user licence is consulted.
	/// </summary>
	private bool hasLicPanelPurchaseInvoice => dw.userRights().checkSiteLic(licenseT.dw_order_processing_purchaseInvoice);

	private bool hasLicPanelTravelCost
	{
		get
		{
			IUserRights uRight = dw.userRights();
			return uRight.checkLic(licenseT.dw_DWValuation);
		}
	}

	/// <summary>
	/// Disposes the designer container, which owns both image lists and the tool tip, before the
	/// base form is disposed.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Designer layout: builds the menu strip, toolbar and status bar inside toolStripContainer1
	/// and wires each item to its handler. The constructor clears the images and key names loaded
	/// into imgButton16 here, and useLargeIcons refills them in the same order.
	/// </summary>
	private void InitializeComponent()
	{
		components = new Container();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(fWarehouse));
		toolStripContainer1 = new ToolStripContainer();
		panelProject = new cPanelProject();
		statusBar = new cDwStatusStrip();
		lblApplication = new ToolStripStatusLabel();
		lblWorkerThread = new ToolStripStatusLabel();
		statusBarWorkerThread = new ToolStripProgressBar();
		lblUser = new ToolStripStatusLabel();
		cmdSave = new cDwToolStripButton();
		mmMain = new MenuStrip();
		mmiFile = new cDwToolStripMenuItem();
		mmiProject = new cDwToolStripMenuItem();
		mmiAddress = new cDwToolStripMenuItem();
		mmiActivity = new cDwToolStripMenuItem();
		mmiManPower = new cDwToolStripMenuItem();
		mmiReminder = new cDwToolStripMenuItem();
		mmiLine1 = new cDwToolStripSeparator();
		mmiProduct = new cDwToolStripMenuItem();
		mmiWarehouse = new cDwToolStripMenuItem();
		cDwToolStripSeparator2 = new cDwToolStripSeparator();
		mmiOrder = new cDwToolStripMenuItem();
		mmiPurchase = new cDwToolStripMenuItem();
		mmiPurchaseInvoice = new cDwToolStripMenuItem();
		mmiTravelCost = new cDwToolStripMenuItem();
		mmiLine2 = new cDwToolStripSeparator();
		mmiEvent = new cDwToolStripMenuItem();
		mmiBuilding = new cDwToolStripMenuItem();
		mmiContract = new cDwToolStripMenuItem();
		mmiService = new cDwToolStripMenuItem();
		mmiPM = new cDwToolStripMenuItem();
		mmiLine3 = new cDwToolStripSeparator();
		mmiSpeedCalc = new cDwToolStripMenuItem();
		mmiSpeedCalcProject = new cDwToolStripMenuItem();
		mmiFutuPrice = new cDwToolStripMenuItem();
		mmiLine4 = new cDwToolStripSeparator();
		mmiTerminate = new cDwToolStripMenuItem();
		mmiViewMain = new cDwToolStripMenuItem();
		mmiViewQuickView = new cDwToolStripMenuItem();
		mmiViewQuickViewOn = new cDwToolStripMenuItem();
		mmiViewQuickViewOff = new cDwToolStripMenuItem();
		mmiViewUpdate = new cDwToolStripMenuItem();
		mmiViewLargeIconsToggle = new cDwToolStripMenuItem();
		mmiExtraMain = new cDwToolStripMenuItem();
		mmiExtraNewsAdmin = new cDwToolStripMenuItem();
		mmiExtraLinkList = new cDwToolStripMenuItem();
		mmiExtraLinkListCommon = new cDwToolStripMenuItem();
		mmiExtraLinkListUser = new cDwToolStripMenuItem();
		mmiCleanupStore = new cDwToolStripMenuItem();
		mmiExtraCSVMultiImport = new cDwToolStripMenuItem();
		mmiExtraImportPackage = new cDwToolStripMenuItem();
		menuItem3 = new cDwToolStripSeparator();
		mmiExtraAttribute = new cDwToolStripMenuItem();
		mmiExtraAttrType = new cDwToolStripMenuItem();
		mmiExtraAttr = new cDwToolStripMenuItem();
		mmiExtraAttrVar = new cDwToolStripMenuItem();
		mmiExtraAttrFile = new cDwToolStripMenuItem();
		mmiExtraDwIndex = new cDwToolStripMenuItem();
		mmiExtraDwCommonVariable = new cDwToolStripMenuItem();
		mmiExtraContext = new cDwToolStripMenuItem();
		mmiHelpMain = new cDwToolStripMenuItem();
		dummyToolStripMenuItem = new ToolStripMenuItem();
		menuItem10 = new cDwToolStripMenuItem();
		tbarProject = new cDwToolStrip();
		imgButton16 = new ImageList(components);
		tbbPortal = new cDwToolStripButton();
		toolStripSeparator1 = new cDwToolStripSeparator();
		tbbProject = new cDwToolStripButton();
		tbbAddress = new cDwToolStripButton();
		tbbActivity = new cDwToolStripButton();
		toolStripSeparator2 = new cDwToolStripSeparator();
		tbbManPower = new cDwToolStripButton();
		tbbProduct = new cDwToolStripButton();
		tbbWhPrj = new cDwToolStripButton();
		cDwToolStripSeparator1 = new cDwToolStripSeparator();
		tbbOrder = new cDwToolStripButton();
		tbbPurchase = new cDwToolStripButton();
		tbbPurchaseInvoice = new cDwToolStripButton();
		tbbTravelCost = new cDwToolStripButton();
		toolStripSeparator3 = new cDwToolStripSeparator();
		tbbEvent = new cDwToolStripButton();
		tbbBuilding = new cDwToolStripButton();
		tbbContract = new cDwToolStripButton();
		tbbService = new cDwToolStripButton();
		tbbPM = new cDwToolStripButton();
		toolStripSeparator4 = new cDwToolStripSeparator();
		tbbSpeedCalc = new cDwToolStripButton();
		tbbSpeedCalcProject = new cDwToolStripButton();
		mmiAddrAttribute = new cDwToolStripMenuItem();
		toolTip1 = new ToolTip(components);

		menuItem1 = new cDwToolStripMenuItem();
		mailToolStripMenuItem = new cDwToolStripMenuItem();
		mciExtraWizards = new cDwToolStripMenuItem();
		imgButton32 = new ImageList(components);
		toolStripContainer1.ContentPanel.SuspendLayout();
		toolStripContainer1.TopToolStripPanel.SuspendLayout();
		toolStripContainer1.SuspendLayout();
		statusBar.SuspendLayout();
		mmMain.SuspendLayout();
		tbarProject.SuspendLayout();
		SuspendLayout();
		toolStripContainer1.BottomToolStripPanelVisible = false;
		resources.ApplyResources(toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
		toolStripContainer1.ContentPanel.Controls.Add(panelProject);
		toolStripContainer1.ContentPanel.Controls.Add(statusBar);
		resources.ApplyResources(toolStripContainer1, "toolStripContainer1");
		toolStripContainer1.Name = "toolStripContainer1";
		toolStripContainer1.TopToolStripPanel.Controls.Add(mmMain);
		toolStripContainer1.TopToolStripPanel.Controls.Add(tbarProject);
		panelProject.activeEnabled = true;
		resources.ApplyResources(panelProject, "panelProject");
		panelProject.Name = "panelProject";
		panelProject.readOnly = false;
		statusBar.backColor = Color.Empty;
		statusBar.BackColor = SystemColors.ControlLight;
		statusBar.Items.AddRange(new ToolStripItem[5] { lblApplication, lblWorkerThread, statusBarWorkerThread, lblUser, cmdSave });
		resources.ApplyResources(statusBar, "statusBar");
		statusBar.Name = "statusBar";
		statusBar.shadeColor = Color.Empty;
		lblApplication.Name = "lblApplication";
		resources.ApplyResources(lblApplication, "lblApplication");
		lblApplication.Spring = true;
		lblWorkerThread.Name = "lblWorkerThread";
		lblWorkerThread.Overflow = ToolStripItemOverflow.Never;
		resources.ApplyResources(lblWorkerThread, "lblWorkerThread");
		statusBarWorkerThread.ForeColor = Color.Red;
		statusBarWorkerThread.Name = "statusBarWorkerThread";
		statusBarWorkerThread.Overflow = ToolStripItemOverflow.Never;
		resources.ApplyResources(statusBarWorkerThread, "statusBarWorkerThread");
		statusBarWorkerThread.Style = ProgressBarStyle.Marquee;
		lblUser.Name = "lblUser";
		lblUser.Overflow = ToolStripItemOverflow.Never;
		resources.ApplyResources(lblUser, "lblUser");
		cmdSave.Alignment = ToolStripItemAlignment.Right;
		cmdSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
		resources.ApplyResources(cmdSave, "cmdSave");
		cmdSave.Name = "cmdSave";
		cmdSave.Overflow = ToolStripItemOverflow.Never;
		cmdSave.Click += cmdSave_Click;
		resources.ApplyResources(mmMain, "mmMain");
		mmMain.Items.AddRange(new ToolStripItem[5] { mmiFile, mmiViewMain, mmiExtraMain, mmiHelpMain, menuItem10 });
		mmMain.Name = "mmMain";
		mmiFile.DropDownItems.AddRange(new ToolStripItem[25]
		{
			mmiProject, mmiAddress, mmiActivity, mmiManPower, mmiReminder, mmiLine1, mmiProduct, mmiWarehouse, cDwToolStripSeparator2, mmiOrder,
			mmiPurchase, mmiPurchaseInvoice, mmiTravelCost, mmiLine2, mmiEvent, mmiBuilding, mmiContract, mmiService, mmiPM, mmiLine3,
			mmiSpeedCalc, mmiSpeedCalcProject, mmiFutuPrice, mmiLine4, mmiTerminate
		});
		mmiFile.Name = "mmiFile";
		resources.ApplyResources(mmiFile, "mmiFile");
		mmiFile.DropDownOpening += mmiFile_Popup;
		mmiProject.Name = "mmiProject";
		resources.ApplyResources(mmiProject, "mmiProject");
		mmiProject.Click += mmiProject_Click;
		mmiAddress.Name = "mmiAddress";
		resources.ApplyResources(mmiAddress, "mmiAddress");
		mmiAddress.Click += mmiAddress_Click;
		mmiActivity.Name = "mmiActivity";
		resources.ApplyResources(mmiActivity, "mmiActivity");
		mmiActivity.Click += mmiActivity_Click;
		mmiManPower.Name = "mmiManPower";
		resources.ApplyResources(mmiManPower, "mmiManPower");
		mmiManPower.Click += mmiManPower_Click;
		mmiReminder.Name = "mmiReminder";
		resources.ApplyResources(mmiReminder, "mmiReminder");
		mmiReminder.Click += mmiReminder_Click;
		mmiLine1.Name = "mmiLine1";
		resources.ApplyResources(mmiLine1, "mmiLine1");
		mmiProduct.Name = "mmiProduct";
		resources.ApplyResources(mmiProduct, "mmiProduct");
		mmiProduct.Click += mmiProduct_Click;
		mmiWarehouse.Name = "mmiWarehouse";
		resources.ApplyResources(mmiWarehouse, "mmiWarehouse");
		mmiWarehouse.Click += mmiWarehouse_Click;
		cDwToolStripSeparator2.Name = "cDwToolStripSeparator2";
		resources.ApplyResources(cDwToolStripSeparator2, "cDwToolStripSeparator2");
		mmiOrder.Name = "mmiOrder";
		resources.ApplyResources(mmiOrder, "mmiOrder");
		mmiOrder.Click += mmiOrder_Click;
		mmiPurchase.Name = "mmiPurchase";
		resources.ApplyResources(mmiPurchase, "mmiPurchase");
		mmiPurchase.Click += mmiPurchase_Click;
		mmiPurchaseInvoice.Name = "mmiPurchaseInvoice";
		resources.ApplyResources(mmiPurchaseInvoice, "mmiPurchaseInvoice");
		mmiPurchaseInvoice.Click += mmiPurchaseInvoice_Click;
		mmiTravelCost.Name = "mmiTravelCost";
		resources.ApplyResources(mmiTravelCost, "mmiTravelCost");
		mmiTravelCost.Click += mmiTravelCost_Click;
		mmiLine2.Name = "mmiLine2";
		resources.ApplyResources(mmiLine2, "mmiLine2");
		mmiEvent.Name = "mmiEvent";
		resources.ApplyResources(mmiEvent, "mmiEvent");
		mmiEvent.Click += mmiEvent_Click;
		mmiBuilding.Name = "mmiBuilding";
		resources.ApplyResources(mmiBuilding, "mmiBuilding");
		mmiBuilding.Click += mmiBuilding_Click;
		mmiContract.Name = "mmiContract";
		resources.ApplyResources(mmiContract, "mmiContract");
		mmiContract.Click += mmiContract_Click;
		mmiService.Name = "mmiService";
		resources.ApplyResources(mmiService, "mmiService");
		mmiService.Click += mmiService_Click;
		mmiPM.Name = "mmiPM";
		resources.ApplyResources(mmiPM, "mmiPM");
		mmiPM.Click += mmiPM_Click;
		mmiLine3.Name = "mmiLine3";
		resources.ApplyResources(mmiLine3, "mmiLine3");
		mmiSpeedCalc.Name = "mmiSpeedCalc";
		resources.ApplyResources(mmiSpeedCalc, "mmiSpeedCalc");
		mmiSpeedCalc.Click += mmiSpeedCalc_Click;
		mmiSpeedCalcProject.Name = "mmiSpeedCalcProject";
		resources.ApplyResources(mmiSpeedCalcProject, "mmiSpeedCalcProject");
		mmiSpeedCalcProject.Click += mmiSpeedCalcProject_Click;
		mmiFutuPrice.Name = "mmiFutuPrice";
		resources.ApplyResources(mmiFutuPrice, "mmiFutuPrice");
		mmiFutuPrice.Click += mmiFutuPrice_Click;
		mmiLine4.Name = "mmiLine4";
		resources.ApplyResources(mmiLine4, "mmiLine4");
		mmiTerminate.Name = "mmiTerminate";
		resources.ApplyResources(mmiTerminate, "mmiTerminate");
		mmiTerminate.Click += mmiTerminate_Click;
		mmiViewMain.DropDownItems.AddRange(new ToolStripItem[3] { mmiViewQuickView, mmiViewUpdate, mmiViewLargeIconsToggle });
		mmiViewMain.Name = "mmiViewMain";
		resources.ApplyResources(mmiViewMain, "mmiViewMain");
		mmiViewMain.DropDownOpening += mmiViewMain_Popup;
		mmiViewQuickView.DropDownItems.AddRange(new ToolStripItem[2] { mmiViewQuickViewOn, mmiViewQuickViewOff });
		mmiViewQuickView.Name = "mmiViewQuickView";
		resources.ApplyResources(mmiViewQuickView, "mmiViewQuickView");
		mmiViewQuickViewOn.Name = "mmiViewQuickViewOn";
		resources.ApplyResources(mmiViewQuickViewOn, "mmiViewQuickViewOn");
		mmiViewQuickViewOn.Click += mmiViewQuickViewOn_Click;
		mmiViewQuickViewOff.Name = "mmiViewQuickViewOff";
		resources.ApplyResources(mmiViewQuickViewOff, "mmiViewQuickViewOff");
		mmiViewQuickViewOff.Click += mmiViewQuickViewOff_Click;
		mmiViewUpdate.Name = "mmiViewUpdate";
		resources.ApplyResources(mmiViewUpdate, "mmiViewUpdate");
		mmiViewUpdate.Click += mmiViewUpdate_Click;
		mmiViewLargeIconsToggle.Name = "mmiViewLargeIconsToggle";
		resources.ApplyResources(mmiViewLargeIconsToggle, "mmiViewLargeIconsToggle");
		mmiViewLargeIconsToggle.Click += mmiViewLargeIconsToggle_Click;
		mmiExtraMain.DropDownItems.AddRange(new ToolStripItem[6] { mmiExtraNewsAdmin, mmiExtraLinkList, mmiExtraCSVMultiImport, mmiExtraImportPackage, menuItem3, mmiExtraAttribute });
		mmiExtraMain.Name = "mmiExtraMain";
		resources.ApplyResources(mmiExtraMain, "mmiExtraMain");
		mmiExtraMain.DropDownOpening += mmiExtraMain_Popup;
		mmiExtraNewsAdmin.Name = "mmiExtraNewsAdmin";
		resources.ApplyResources(mmiExtraNewsAdmin, "mmiExtraNewsAdmin");
		mmiExtraNewsAdmin.Click += mmiExtraNewsAdmin_Click;
		mmiExtraLinkList.DropDownItems.AddRange(new ToolStripItem[3] { mmiExtraLinkListCommon, mmiExtraLinkListUser, mmiCleanupStore });
		mmiExtraLinkList.Name = "mmiExtraLinkList";
		resources.ApplyResources(mmiExtraLinkList, "mmiExtraLinkList");
		mmiExtraLinkList.DropDownOpening += mmiExtraLinkList_DropDownOpening;
		mmiExtraLinkListCommon.Name = "mmiExtraLinkListCommon";
		resources.ApplyResources(mmiExtraLinkListCommon, "mmiExtraLinkListCommon");
		mmiExtraLinkListCommon.Click += mmiExtraLinkListCommon_Click;
		mmiExtraLinkListUser.Name = "mmiExtraLinkListUser";
		resources.ApplyResources(mmiExtraLinkListUser, "mmiExtraLinkListUser");
		mmiExtraLinkListUser.Click += mmiExtraLinkListUser_Click;
		mmiCleanupStore.Name = "mmiCleanupStore";
		resources.ApplyResources(mmiCleanupStore, "mmiCleanupStore");
		mmiCleanupStore.Click += mmiCleanupStore_Click;
		mmiExtraCSVMultiImport.Name = "mmiExtraCSVMultiImport";
		resources.ApplyResources(mmiExtraCSVMultiImport, "mmiExtraCSVMultiImport");
		mmiExtraCSVMultiImport.Click += mmiExtraCSVMultiImport_Click;
		mmiExtraImportPackage.Name = "mmiExtraImportPackage";
		resources.ApplyResources(mmiExtraImportPackage, "mmiExtraImportPackage");
		mmiExtraImportPackage.Click += mmiExtraImportPackage_Click;
		menuItem3.Name = "menuItem3";
		resources.ApplyResources(menuItem3, "menuItem3");
		mmiExtraAttribute.DropDownItems.AddRange(new ToolStripItem[7] { mmiExtraAttrType, mmiExtraAttr, mmiExtraAttrVar, mmiExtraAttrFile, mmiExtraDwIndex, mmiExtraDwCommonVariable, mmiExtraContext });
		mmiExtraAttribute.Name = "mmiExtraAttribute";
		resources.ApplyResources(mmiExtraAttribute, "mmiExtraAttribute");
		mmiExtraAttribute.DropDownOpening += mmiExtraAttribute_DropDownOpening;
		mmiExtraAttrType.Name = "mmiExtraAttrType";
		resources.ApplyResources(mmiExtraAttrType, "mmiExtraAttrType");
		mmiExtraAttrType.Click += mmiExtraAttrType_Click;
		mmiExtraAttr.Name = "mmiExtraAttr";
		resources.ApplyResources(mmiExtraAttr, "mmiExtraAttr");
		mmiExtraAttr.Click += mmiExtraAttr_Click;
		mmiExtraAttrVar.Name = "mmiExtraAttrVar";
		resources.ApplyResources(mmiExtraAttrVar, "mmiExtraAttrVar");
		mmiExtraAttrVar.Click += mmiExtraAttrVar_Click;
		mmiExtraAttrFile.Name = "mmiExtraAttrFile";
		resources.ApplyResources(mmiExtraAttrFile, "mmiExtraAttrFile");
		mmiExtraAttrFile.Click += mmiExtraAttrFile_Click;
		mmiExtraDwIndex.Name = "mmiExtraDwIndex";
		resources.ApplyResources(mmiExtraDwIndex, "mmiExtraDwIndex");
		mmiExtraDwIndex.Click += mmiExtraDwIndex_Click;
		mmiExtraDwCommonVariable.Name = "mmiExtraDwCommonVariable";
		resources.ApplyResources(mmiExtraDwCommonVariable, "mmiExtraDwCommonVariable");
		mmiExtraDwCommonVariable.Click += mmiExtraDwCommonVariable_Click;
		mmiExtraContext.Name = "mmiExtraContext";
		resources.ApplyResources(mmiExtraContext, "mmiExtraContext");
		mmiExtraContext.Click += mmiExtraContext_Click;
		mmiHelpMain.DropDownItems.AddRange(new ToolStripItem[1] { dummyToolStripMenuItem });
		mmiHelpMain.Name = "mmiHelpMain";
		resources.ApplyResources(mmiHelpMain, "mmiHelpMain");
		mmiHelpMain.DropDownOpening += mmiHelpMain_Popup;
		dummyToolStripMenuItem.Name = "dummyToolStripMenuItem";
		resources.ApplyResources(dummyToolStripMenuItem, "dummyToolStripMenuItem");
		menuItem10.Name = "menuItem10";
		resources.ApplyResources(menuItem10, "menuItem10");
		menuItem10.Click += menuItem10_Click;
		resources.ApplyResources(tbarProject, "tbarProject");
		tbarProject.ImageList = imgButton16;
		tbarProject.Items.AddRange(new ToolStripItem[23]
		{
			tbbPortal, toolStripSeparator1, tbbProject, tbbAddress, tbbActivity, toolStripSeparator2, tbbManPower, tbbProduct, tbbWhPrj, cDwToolStripSeparator1,
			tbbOrder, tbbPurchase, tbbPurchaseInvoice, tbbTravelCost, toolStripSeparator3, tbbEvent, tbbBuilding, tbbContract, tbbService, tbbPM,
			toolStripSeparator4, tbbSpeedCalc, tbbSpeedCalcProject
		});
		tbarProject.Name = "tbarProject";
		imgButton16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgButton16.ImageStream")));
		imgButton16.TransparentColor = System.Drawing.Color.Transparent;
		imgButton16.Images.SetKeyName(0, "belvalia.ico");
		imgButton16.Images.SetKeyName(1, "artikel.ico");
		imgButton16.Images.SetKeyName(2, "dispo.ico");
		imgButton16.Images.SetKeyName(3, "projekt.ico");
		imgButton16.Images.SetKeyName(4, "kalkulation.ico");
		imgButton16.Images.SetKeyName(5, "kalkulation2.ico");
		imgButton16.Images.SetKeyName(6, "ereignis.ico");
		imgButton16.Images.SetKeyName(7, "adressen.ico");
		imgButton16.Images.SetKeyName(8, "verlauf.ico");
		imgButton16.Images.SetKeyName(9, "portal.ico");
		imgButton16.Images.SetKeyName(10, "immobilien.ico");
		imgButton16.Images.SetKeyName(11, "vertrag.ico");
		imgButton16.Images.SetKeyName(12, "auftragsbearbeitung.ico");
		imgButton16.Images.SetKeyName(13, "bestellwesen.ico");
		imgButton16.Images.SetKeyName(14, "service.ico");
		imgButton16.Images.SetKeyName(15, "incomingInvoice.ico");
		imgButton16.Images.SetKeyName(16, "manpower.ico");
		imgButton16.Images.SetKeyName(17, "PM.ico");
		imgButton16.Images.SetKeyName(18, "travelCost.ico");
		resources.ApplyResources(tbbPortal, "tbbPortal");
		tbbPortal.Name = "tbbPortal";
		tbbPortal.Click += tbbPortal_Click;
		toolStripSeparator1.Name = "toolStripSeparator1";
		resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
		tbbProject.DisplayStyle = ToolStripItemDisplayStyle.Image;
		resources.ApplyResources(tbbProject, "tbbProject");
		tbbProject.Name = "tbbProject";
		tbbProject.Click += tbbProject_Click;
		resources.ApplyResources(tbbAddress, "tbbAddress");
		tbbAddress.Name = "tbbAddress";
		tbbAddress.Click += tbbAddress_Click;
		tbbActivity.DisplayStyle = ToolStripItemDisplayStyle.Image;
		resources.ApplyResources(tbbActivity, "tbbActivity");
		tbbActivity.Name = "tbbActivity";
		tbbActivity.Click += tbbActivity_Click;
		toolStripSeparator2.Name = "toolStripSeparator2";
		resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
		tbbManPower.DisplayStyle = ToolStripItemDisplayStyle.Image;
		tbbManPower.Image = Belmeza.Main.Properties.Resources.manpower;
		resources.ApplyResources(tbbManPower, "tbbManPower");
		tbbManPower.Name = "tbbManPower";
		tbbManPower.Click += tbbManPower_Click;
		tbbProduct.DisplayStyle = ToolStripItemDisplayStyle.Image;
		resources.ApplyResources(tbbProduct, "tbbProduct");
		tbbProduct.Name = "tbbProduct";
		tbbProduct.Click += tbbProduct_Click;
		tbbWhPrj.DisplayStyle = ToolStripItemDisplayStyle.Image;
		resources.ApplyResources(tbbWhPrj, "tbbWhPrj");
		tbbWhPrj.Name = "tbbWhPrj";
		tbbWhPrj.Click += tbbWhPrj_Click;
		cDwToolStripSeparator1.Name = "cDwToolStripSeparator1";
		resources.ApplyResources(cDwToolStripSeparator1, "cDwToolStripSeparator1");
		resources.ApplyResources(tbbOrder, "tbbOrder");
		tbbOrder.Name = "tbbOrder";
		tbbOrder.Click += tbbOrder_Click;
		resources.ApplyResources(tbbPurchase, "tbbPurchase");
		tbbPurchase.Name = "tbbPurchase";
		tbbPurchase.Click += tbbPurchase_Click;
		resources.ApplyResources(tbbPurchaseInvoice, "tbbPurchaseInvoice");
		tbbPurchaseInvoice.Name = "tbbPurchaseInvoice";
		tbbPurchaseInvoice.Click += tbbPurchaseInvoice_Click;
		tbbTravelCost.DisplayStyle = ToolStripItemDisplayStyle.Image;
		tbbTravelCost.Image = Belmeza.Main.Properties.Resources.travelCost;
		resources.ApplyResources(tbbTravelCost, "tbbTravelCost");
		tbbTravelCost.Name = "tbbTravelCost";
		tbbTravelCost.Click += tbbTravelCost_Click;
		toolStripSeparator3.Name = "toolStripSeparator3";
		resources.ApplyResources(toolStripSeparator3, "toolStripSeparator3");
		resources.ApplyResources(tbbEvent, "tbbEvent");
		tbbEvent.Name = "tbbEvent";
		tbbEvent.Click += tbbEvent_Click;
		resources.ApplyResources(tbbBuilding, "tbbBuilding");
		tbbBuilding.Name = "tbbBuilding";
		tbbBuilding.Click += tbbBuilding_Click;
		resources.ApplyResources(tbbContract, "tbbContract");
		tbbContract.Name = "tbbContract";
		tbbContract.Click += tbbContract_Click;
		resources.ApplyResources(tbbService, "tbbService");
		tbbService.Name = "tbbService";
		tbbService.Click += tbbService_Click;
		tbbPM.DisplayStyle = ToolStripItemDisplayStyle.Image;
		resources.ApplyResources(tbbPM, "tbbPM");
		tbbPM.Name = "tbbPM";
		tbbPM.Click += tbbPM_Click;
		toolStripSeparator4.Name = "toolStripSeparator4";
		resources.ApplyResources(toolStripSeparator4, "toolStripSeparator4");
		resources.ApplyResources(tbbSpeedCalc, "tbbSpeedCalc");
		tbbSpeedCalc.Name = "tbbSpeedCalc";
		tbbSpeedCalc.Click += tbbSpeedCalc_Click;
		resources.ApplyResources(tbbSpeedCalcProject, "tbbSpeedCalcProject");
		tbbSpeedCalcProject.Name = "tbbSpeedCalcProject";
		tbbSpeedCalcProject.Click += tbbSpeedCalcProject_Click;
		mmiAddrAttribute.Name = "mmiAddrAttribute";
		resources.ApplyResources(mmiAddrAttribute, "mmiAddrAttribute");
		menuItem1.Name = "menuItem1";
		resources.ApplyResources(menuItem1, "menuItem1");
		mailToolStripMenuItem.Name = "mailToolStripMenuItem";
		resources.ApplyResources(mailToolStripMenuItem, "mailToolStripMenuItem");
		mciExtraWizards.Name = "mciExtraWizards";
		resources.ApplyResources(mciExtraWizards, "mciExtraWizards");
		imgButton32.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
		resources.ApplyResources(imgButton32, "imgButton32");
		imgButton32.TransparentColor = System.Drawing.Color.Transparent;
		resources.ApplyResources(this, "$this");
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
		Controls.Add(toolStripContainer1);
		MainMenuStrip = mmMain;
		Name = "fWarehouse";
		saveFormPosition = true;
		toolStripContainer1.ContentPanel.ResumeLayout(false);
		toolStripContainer1.ContentPanel.PerformLayout();
		toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
		toolStripContainer1.TopToolStripPanel.PerformLayout();
		toolStripContainer1.ResumeLayout(false);
		toolStripContainer1.PerformLayout();
		statusBar.ResumeLayout(false);
		statusBar.PerformLayout();
		mmMain.ResumeLayout(false);
		mmMain.PerformLayout();
		tbarProject.ResumeLayout(false);
		tbarProject.PerformLayout();
		ResumeLayout(false);
	}

	/// <summary>
	/// Reports the application's product name as the licence module of this form.
	/// </summary>
	public override string licenseModule()
	{
        return Application.ProductName;
	}

	/// <summary>
	/// Builds the form's controls and icons and registers the cSwitchPanel delegates; it is reached
	/// only through the public constructor, which adds the portal and the project menus.
	/// </summary>
	private fWarehouse()
	{
		// The splash screen starts only at run time, not when the designer instantiates the form.
		if ((LicenseManager.UsageMode & LicenseUsageMode.Designtime) == 0)
		{
			cSplash2.startSplash(-1, 5, ((dw.startForm != null) ? 1 : 3), Color.GreenYellow);
		}
		InitializeComponent();
		rdpBackColor();
		// These indexes point into the order in which useLargeIcons adds its icons (0 belvalia, 1
		// artikel, through 18 travelCost), so the two lists must change together.
		tbbPortal.ImageIndex = 9;
		tbbProduct.ImageIndex = 1;
		tbbWhPrj.ImageIndex = 2;
		tbbProject.ImageIndex = 3;
		tbbSpeedCalc.ImageIndex = 4;
		tbbSpeedCalcProject.ImageIndex = 5;
		tbbEvent.ImageIndex = 6;
		tbbAddress.ImageIndex = 7;
		tbbActivity.ImageIndex = 8;
		tbbBuilding.ImageIndex = 10;
		tbbContract.ImageIndex = 11;
		tbbOrder.ImageIndex = 12;
		tbbPurchase.ImageIndex = 13;
		tbbService.ImageIndex = 14;
		tbbPurchaseInvoice.ImageIndex = 15;
		tbbManPower.ImageIndex = 16;
		tbbPM.ImageIndex = 17;
		tbbTravelCost.ImageIndex = 18;
		// Empties imgButton16 so that useLargeIcons finds a list to fill at the chosen size. With
		// large icons off it refills imgButton16, and since the toolbar already uses that list,
		// button sizes stay as designed.
		imgButton16.Images.Clear();
		useLargeIcons(settingT.large_icons.Bool());
		// Pins the menu strip and the toolbar to the left edge of the top tool strip panel.
		mmMain.Location = new System.Drawing.Point(0, 0);
		tbarProject.Left = 0;
		IUserRights uRight = dw.userRights();
		if (!uRight.checkLic(licenseT.dw_project | licenseT.dw_order_processing_license))
		{
			string _appName = null;
			if (uRight.checkLic(licenseT.dw_contract))
			{
				_appName = "DW.contract";
			}
			if (uRight.checkLic(licenseT.dw_service))
			{
				_appName = ((_appName != null) ? "" : "DW.service");
			}
			if (uRight.checkLic(licenseT.dw_warehouse | licenseT.dw_load))
			{
				_appName = ((_appName != null) ? "" : "DW.warehouse");
			}
			if (uRight.checkLic(licenseT.dw_event))
			{
				_appName = ((_appName != null) ? "" : "DW.event");
			}
			if (uRight.checkLic(licenseT.dw_building))
			{
				_appName = ((_appName != null) ? "" : "DW.building");
			}
			if (uRight.checkLic(licenseT.dw_address))
			{
				_appName = ((_appName != null) ? "" : "DW.address");
			}
			if (string.IsNullOrEmpty(_appName))
			{
				_appName = "BelvaLia";
			}
		}
		// ShowFWarehouse is kept if some other window already registered it. Every other delegate
		// below is overwritten, so navigation requests reach this instance.
		if (cSwitchPanel.ShowFWarehouse == null)
		{
			cSwitchPanel.ShowFWarehouse = showFWarehouse;
		}
		cSwitchPanel.ShowAddress = showAddress;
		cSwitchPanel.ShowAddrGroup = showAddressGroup;
		cSwitchPanel.ShowAddressGuid = showAddressGuid;
		cSwitchPanel.ShowSpeedCalc = showSpeedCalc;
		cSwitchPanel.ShowScObject = showScObject;
		cSwitchPanel.ShowScObjectGuid = showScObjectGuid;
		cSwitchPanel.ShowProject = showProject;
		cSwitchPanel.ShowEvent = showEvent;
		cSwitchPanel.ShowProduct = showProduct;
		cSwitchPanel.ShowWhProject = showWhProject;
		cSwitchPanel.ShowActivity = showActivity;
		cSwitchPanel.ShowBuilding = showBuilding;
		cSwitchPanel.ShowContract = showContract;
		cSwitchPanel.ShowService = showService;
		cSwitchPanel.ShowOrder = showOrder;
		cSwitchPanel.ShowPM = showPM;
		cSwitchPanel.ShowManPower = showManPower;
		cSwitchPanel.setWorkerInfo = setWorkerInfo;
	}

	/// <summary>
	/// Switches the toolbar between the 16- and 32-pixel image lists. Each list is filled once, on
	/// first use, and the fill order must match the ImageIndex values set in the constructor (0 =
	/// belvalia ... 18 = travelCost).
	/// </summary>
	private void useLargeIcons(bool large)
	{
		ImageList imgs = large ? imgButton32 : imgButton16;
		System.Drawing.Size sizeSource = imgs.ImageSize;
		// A list is filled only while it is empty, so toggling back and forth loads each icon set
		// once.
		if (imgs.Images.Count == 0)
		{
			imgs.Images.Add(dw.loadIcon("ico.belvalia.ico", sizeSource, true));
			imgs.Images.Add(dw.loadIcon("ico.artikel.ico", sizeSource, true));
			imgs.Images.Add(dw.loadIcon("ico.dispo.ico", sizeSource, true));
			imgs.Images.Add(dw.loadIcon("ico.projekt.ico", sizeSource, true));
			imgs.Images.Add(dw.loadIcon("ico.kalkulation.ico", sizeSource, true));
			imgs.Images.Add(dw.loadIcon("ico.kalkulation2.ico", sizeSource, true));
			imgs.Images.Add(dw.loadIcon("ico.ereignis.ico", sizeSource, true));
			imgs.Images.Add(dw.loadIcon("ico.adressen.ico", sizeSource, true));
			imgs.Images.Add(dw.loadIcon("ico.verlauf.ico", sizeSource, true));
			imgs.Images.Add(dw.loadIcon("ico.portal.ico", sizeSource, true));
			imgs.Images.Add(dw.loadIcon("ico.immobilien.ico", sizeSource, true));
			imgs.Images.Add(dw.loadIcon("ico.vertrag.ico", sizeSource, true));
			imgs.Images.Add(dw.loadIcon("ico.auftragsbearbeitung.ico", sizeSource, true));
			imgs.Images.Add(dw.loadIcon("ico.bestellwesen.ico", sizeSource, true));
			imgs.Images.Add(dw.loadIcon("ico.service.ico", sizeSource, true));
			imgs.Images.Add(dw.loadIcon("ico.incomingInvoice.ico", sizeSource, true));
			imgs.Images.Add(dw.loadIcon("ico.manpower.ico", sizeSource, true));
			imgs.Images.Add(dw.loadIcon("ico.PM.ico", sizeSource, true));
			imgs.Images.Add(dw.loadIcon("ico.travelCost.ico", sizeSource, true));
		}
		// Button sizes change only on an actual list swap: 17 pixels more in each direction when
		// switching to 32-pixel icons and 17 less when switching back. Example: a 23x22 button
		// becomes 40x39 and returns to 23x22, while repeated calls with the same value leave sizes
		// alone.
		if (!tbarProject.ImageList.Equals(imgs))
		{
			tbarProject.ImageList = imgs;
			tbarProject.ImageScalingSize = sizeSource;
			int sizeOffset = (large ? 17 : (-17));
			foreach (cDwToolStripButton b in tbarProject.Items.OfType<cDwToolStripButton>())
			{
				b.Size = new System.Drawing.Size(b.Width + sizeOffset, b.Height + sizeOffset);
			}
		}
	}

	/// <summary>
	/// Target of cSwitchPanel.ShowFWarehouse: brings this form forward, opens the module for the
	/// given objectT if one is named, runs afterOpenDialog and returns this form. Calls from other
	/// threads are re-run on the UI thread through Invoke, and the result is passed back.
	/// </summary>
	private IFWarehouse showFWarehouse(Control sourceCtrl, objectT ot = objectT._fWarehouse, Action afterOpenDialog = null)
	{
		if (InvokeRequired)
		{
			return (IFWarehouse)Invoke(new cSwitchPanel.dlgShowFWarehouse(showFWarehouse), sourceCtrl, ot, afterOpenDialog);
		}
		savePendingChanges();
		Form cForm = null;
		// A failing FindForm is ignored; cForm then stays null and the request is treated as
		// coming from outside this form.
		try
		{
			cForm = sourceCtrl?.FindForm();
		}
		catch
		{
		}
		// windowOnTop(false) runs only when the requesting control does not belong to this form.
		if (!(cForm is fWarehouse))
		{
			windowOnTop(false);
		}
		// objectT._fWarehouse means no particular module; only other values switch panels through
		// displayApplication.
		if (ot != objectT._fWarehouse)
		{
			displayApplication(ot);
		}
		Focus();
		if (afterOpenDialog != null)
		{
			afterOpenDialog();
		}
		return this;
	}

	/// <summary>
	/// Keeps the portal for tbbPortal_Click, gives the project panel the menu-position callback and
	/// the popup handler, and registers this form with cSwitchPanel as the control for main-thread
	/// calls.
	/// </summary>
	public fWarehouse(fDwForm fmPortal)
		: this()
	{
		_fmPortal = fmPortal;
		panelProject.initProjectMenu(mainMenuIndex, mainMenu_Popup);
		panelProject.initCostMenu(mainMenuIndex, null);
		cSwitchPanel.setMainThreadControl(this);
	}

	/// <summary>
	/// Untyped hook: the boxed integer 1 returns the calc project panel, which is null if it was
	/// never created; 2 refreshes panelProject; 2 and every other value return null.
	/// </summary>
	public override object specialCallback(object o)
	{
		if (o.Equals(1))
		{
			return _panelCalcProject;
		}
		if (o.Equals(2))
		{
			panelProject.updateView();
		}
		return null;
	}

	/// <summary>
	/// Freezes or thaws drawing of the content area around a long operation, together with wait and
	/// endWait. Order matters: when suspending, redraw is stopped before the flag is set, because
	/// suspendRedrawContent does nothing once the flag is true. When releasing, the flag is cleared
	/// first so that resumeRedrawContent actually resumes.
	/// </summary>
	internal void suspendRedrawContentPermanent(bool suspend)
	{
		if (suspend)
		{
			suspendRedrawContent();
			wait();
			_redrawSuspendPermanent = true;
		}
		else
		{
			_redrawSuspendPermanent = false;
			endWait(showMessages: false);
			resumeRedrawContent();
		}
	}

	/// <summary>
	/// Skipped while a permanent suspension is active, so nested display calls do not stack suspend
	/// requests.
	/// </summary>
	private void suspendRedrawContent()
	{
		if (!_redrawSuspendPermanent)
		{
			cAPI.suspendRedraw(toolStripContainer1.ContentPanel);
		}
	}

	/// <summary>
	/// Skipped while a permanent suspension is active, so a display method cannot turn drawing back
	/// on early.
	/// </summary>
	private void resumeRedrawContent()
	{
		if (!_redrawSuspendPermanent)
		{
			cAPI.resumeRedraw(toolStripContainer1.ContentPanel, true, true);
		}
	}

	/// <summary>
	/// Completes start-up after the base load. Without a warehouse database it only stops the
	/// splash and releases the window, leaving menus unconfigured and no panel chosen.
	/// </summary>
	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		if (dw.whDb == null)
		{
			cSplash2.stopSplash();
			windowOnTop(false);
			return;
		}
		try
		{
			_whDb = (cWhDb)dw.whDb;
			// initMainMenu runs before the first panel opens, so the menus and buttons already
			// reflect the licences.
			initMainMenu();
			IUserRights uRight = dw.userRights();
			// The start panel is the first licensed module in this order: project or order
			// processing, contract, service, event, PM, address. With none of these the project
			// panel is hidden and the content area stays empty. The click handlers are called
			// directly, so their _syncMM guard and error reporting apply.
			if (uRight.checkLic(licenseT.dw_project | licenseT.dw_order_processing_license))
			{
				mmiProject_Click(this, new EventArgs());
			}
			else if (uRight.checkLic(licenseT.dw_contract))
			{
				mmiContract_Click(this, new EventArgs());
			}
			else if (uRight.checkLic(licenseT.dw_service))
			{
				mmiService_Click(this, new EventArgs());
			}
			else if (uRight.checkLic(licenseT.dw_event))
			{
				mmiEvent_Click(this, new EventArgs());
			}
			else if (uRight.checkLic(licenseT.dw_PM))
			{
				mmiPM_Click(this, new EventArgs());
			}
			else if (uRight.hasLicPanelAddress)
			{
				mmiAddress_Click(this, new EventArgs());
			}
			else
			{
				panelProject.Visible = false;
			}
			cSwitchPanel.savePanelProjectDetail = savePanelProjectDetail;
			// Publishes this form as dw.fmWarehouse; OnClosing sets it back to null.
			dw.fmWarehouse = this;
			lblUser.Text = dw.userNameLong();
		}
		catch (Exception ex)
		{
			// Load errors are reported but not rethrown, so the splash is still stopped and the
			// window released below.
			cDwMsg.error(rscMainMessages.fWarehouse_OnLoad1, ex);
		}
		cSplash2.stopSplash();
		windowOnTop(false);
	}

	/// <summary>
	/// Re-registers the getter on every activation, so cSwitchPanel.GetSelectedProjectId reads
	/// panelProject whenever this form becomes active.
	/// </summary>
	protected override void OnActivated(EventArgs e)
	{
		cSwitchPanel.GetSelectedProjectId = panelProject.getProjectId;
		base.OnActivated(e);
	}

	/// <summary>
	/// Does no cleanup when an earlier handler already cancelled closing. Otherwise it commits
	/// pending edits and detaches the calc project handlers; the ProjectActivated subscription sits
	/// on cActiveProject.ap and would otherwise keep referencing this form. It then saves the tool
	/// strip layout and clears the cSwitchPanel registrations before the base class runs.
	/// </summary>
	protected override void OnClosing(CancelEventArgs e)
	{
		if (e.Cancel)
		{
			return;
		}
		Validate();
		if (_panelCalcProject != null)
		{
			_panelCalcProject.AttributesChanged -= panelCalcProject_AttributesChanged;
			cActiveProject.ap.ProjectActivated -= panelCalcProject_ProjectActivated;
		}
		ToolStripManager.SaveSettings(this);
		// Main-thread control is released only when the start module is speed calc.
		if (dw.startModule == dw.startModuleT.speedCalc)
		{
			cSwitchPanel.releaseMainThreadControl();
		}
		cSwitchPanel.clear();
		dw.fmWarehouse = null;
		base.OnClosing(e);
	}

	protected override void OnClosed(EventArgs e)
	{
		base.OnClosed(e);
	}

	/// <summary>
	/// Central panel switch. When Validate rejects pending edits it throws cDwMsg.noErrorException,
	/// which unwinds to the calling handler's catch and leaves the current panel in place.
	/// Otherwise it hides every other visible cDwPanel in the content area, shows the requested
	/// one, unchecks all other toolbar buttons and checks tbbCheck when given.
	/// </summary>
	private void showPanel(cDwPanel visiblePanel, cDwToolStripButton tbbCheck = null)
	{
		if (!Validate())
		{
			throw cDwMsg.noErrorException;
		}
		foreach (cDwPanel cPanel in toolStripContainer1.ContentPanel.Controls.OfType<cDwPanel>().Where(p => p.Visible).Where(p => !object.Equals(p, visiblePanel)))
		{
			cPanel.Visible = false;
		}
		visiblePanel.Visible = true;
		foreach (cDwToolStripButton b in from b in tbarProject.Items.OfType<cDwToolStripButton>()
			where b.Checked
			where !object.Equals(b, tbbCheck)
			select b)
		{
			b.Checked = false;
		}
		if (tbbCheck != null)
		{
			tbbCheck.Checked = true;
		}
		// If mmMain holds a menu keyed "mmiOrderMain", it is shown only for the project, order,
		// purchase, purchase invoice and travel cost panels and hidden for every other module.
		ToolStripItem menuOrder = mmMain.Items["mmiOrderMain"];
		if (menuOrder != null)
		{
			menuOrder.Visible = object.Equals(visiblePanel, panelProject) || object.Equals(visiblePanel, _panelOrder) || object.Equals(visiblePanel, _panelPurchase) || object.Equals(visiblePanel, _panelPurchaseInvoice) || object.Equals(visiblePanel, _panelTravelCost);
		}
	}

	/// <summary>
	/// Shows the module name and colour in the status bar. A panel that is not an IDwApplication
	/// shows "BelvaLia" on the light control colour. An unlicensed module gets a "not licensed"
	/// suffix.
	/// </summary>
	private void applicationMarker(cDwPanel panelApplication, bool licensed = true)
	{
		IDwApplication idwApp = panelApplication as IDwApplication;
		string applicationName = ((idwApp == null) ? "BelvaLia" : idwApp.applicationName);
		System.Drawing.Color applicationColor = ((idwApp == null) ? SystemColors.ControlLight : idwApp.applicationColor);
		// Only the product, address, building, contract, service and event display methods pass a
		// licence result here; the other modules always show as licensed.
		if (!licensed)
		{
			applicationName = applicationName + " - " + rscMainCaptions.fWarehouse_applicationNotLicensed;
		}
		lblApplication.Text = applicationName;
		// Alpha 200 gives a strong tint for the bar and alpha 10 a faint shade. The text colour
		// follows the background brightness, which GetBrightness computes from RGB alone: above
		// 0.5 it uses dark window text, otherwise white.
		statusBar.backColor = System.Drawing.Color.FromArgb(200, applicationColor);
		statusBar.shadeColor = System.Drawing.Color.FromArgb(10, applicationColor);
		lblApplication.ForeColor = ((statusBar.backColor.GetBrightness() > 0.5f) ? SystemColors.WindowText : System.Drawing.Color.White);
	}

	/// <summary>
	/// Unlike the other display methods, this one runs showPanel even when the project panel is
	/// already visible. It initialises the panel once, passing navigatePending, which showProject
	/// sets to true because a navigate call follows.
	/// </summary>
	private void displayPanelProject(bool navigatePending)
	{
		try
		{
			suspendRedrawContent();
			showPanel(panelProject, tbbProject);
			applicationMarker(panelProject);
			if (!panelProject.initialized)
			{
				panelProject.init(_whDb, construct: true, navigatePending, cDwActivitySeedTiming.calcProjectTimes);
			}
		}
		finally
		{
			resumeRedrawContent();
		}
	}

	/// <summary>
	/// Pattern shared by the display methods below. Nothing happens when the panel already exists
	/// and reports isStateVisible. Otherwise redraw is suspended and the panel is created on
	/// demand, which gives null when it is unlicensed or the module factory returns nothing. The
	/// panel is then marked in the status bar, shown and initialised once. The finally block
	/// resumes redraw even when showPanel throws on failed validation.
	/// </summary>
	private void displayPanelProduct()
	{
		if (!(_panelProduct?.isStateVisible ?? false))
		{
			try
			{
				suspendRedrawContent();
				if (panelProduct() != null)
				{
					applicationMarker(_panelProduct, dw.checkLic(licenseT.dw_product_inventory | licenseT.dw_load));
					showPanel(_panelProduct, tbbProduct);
					IPanelProduct productPanel = (IPanelProduct)_panelProduct;
					if (!productPanel.initialized)
					{
						// The product panel is initialised with the warehouse favourites and
						// without a class tree.
						productPanel.init(needsClassTree: false, favoriteT.warehouse, null);
					}
				}
			}
			finally
			{
				resumeRedrawContent();
			}
		}
	}

	/// <summary>
	/// The warehouse project panel receives panelProject through init on every switch, not only the
	/// first, and before showPanel makes it visible.
	/// </summary>
	private void displayPanelWhProject(licenseT neededLic)
	{
		if (!(_panelWhProject?.isStateVisible ?? false))
		{
			try
			{
				suspendRedrawContent();
				if (panelWhProject(neededLic) != null)
				{
					applicationMarker(_panelWhProject);
					((IPanelWhProject)_panelWhProject).init(panelProject);
					showPanel(_panelWhProject, tbbWhPrj);
				}
			}
			finally
			{
				resumeRedrawContent();
			}
		}
	}

	private void displayPanelSpeedCalc()
	{
		if (!(_panelSpeedCalc?.isStateVisible ?? false))
		{
			try
			{
				suspendRedrawContent();
				if (panelSpeedCalc() != null)
				{
					showPanel(_panelSpeedCalc, tbbSpeedCalc);
					applicationMarker(_panelSpeedCalc);
					if (!_panelSpeedCalc.initialized)
					{
						_panelSpeedCalc.init();
					}
				}
			}
			finally
			{
				resumeRedrawContent();
			}
		}
	}

	/// <summary>
	/// Returns whether the calc project panel is usable. If it is already visible, the answer is
	/// whether dw.scDb is set. Otherwise it is true only when the panel exists and is, or now
	/// becomes, initialised. showScProject repositions only on true.
	/// </summary>
	private bool displayPanelScProject()
	{
		if (_panelCalcProject?.isStateVisible ?? false)
		{
			return dw.scDb != null;
		}
		try
		{
			suspendRedrawContent();
			if (panelScProject() != null)
			{
				applicationMarker(_panelCalcProject);
				showPanel(_panelCalcProject, tbbSpeedCalcProject);
				// init() runs only when the panel is not yet initialised, and its result becomes
				// the return value.
				return _panelCalcProject.initialized || _panelCalcProject.init();
			}
			return false;
		}
		finally
		{
			resumeRedrawContent();
		}
	}

	private void displayPanelAddress()
	{
		if (!(_panelAddress?.isStateVisible ?? false))
		{
			try
			{
				suspendRedrawContent();
				if (panelAddress() != null)
				{
					applicationMarker(_panelAddress, dw.checkLic(licenseT.dw_address));
					showPanel(_panelAddress, tbbAddress);
					if (!_panelAddress.initialized)
					{
						_panelAddress.init(_whDb, false);
					}
				}
			}
			finally
			{
				resumeRedrawContent();
			}
		}
	}

	private void displayPanelActivity()
	{
		if (!(_panelActivity?.isStateVisible ?? false))
		{
			try
			{
				suspendRedrawContent();
				if (panelActivity() != null)
				{
					applicationMarker(_panelActivity);
					showPanel(_panelActivity, tbbActivity);
					if (!_panelActivity.initialized)
					{
						_panelActivity.init(_whDb);
					}
				}
			}
			finally
			{
				resumeRedrawContent();
			}
		}
	}

	private void displayPanelBuilding()
	{
		if (!(_panelBuilding?.isStateVisible ?? false))
		{
			try
			{
				suspendRedrawContent();
				if (panelBuilding() != null)
				{
					applicationMarker(_panelBuilding, dw.checkLic(licenseT.dw_building));
					showPanel(_panelBuilding, tbbBuilding);
					if (!_panelBuilding.initialized)
					{
						_panelBuilding.init(_whDb);
					}
				}
			}
			finally
			{
				resumeRedrawContent();
			}
		}
	}

	private void displayPanelContract()
	{
		if (!(_panelContract?.isStateVisible ?? false))
		{
			try
			{
				suspendRedrawContent();
				if (panelContract() != null)
				{
					applicationMarker(_panelContract, dw.checkLic(licenseT.dw_contract));
					showPanel(_panelContract, tbbContract);
					if (!_panelContract.initialized)
					{
						_panelContract.init(_whDb);
					}
				}
			}
			finally
			{
				resumeRedrawContent();
			}
		}
	}

	private void displayPanelService()
	{
		// _panelService is typed as an interface, so it is cast to IDwControl for the visibility
		// test and to cDwPanel for the status bar, showPanel and the initialized check.
		if (!(((IDwControl)_panelService)?.isStateVisible ?? false))
		{
			try
			{
				suspendRedrawContent();
				if (panelService() != null)
				{
					applicationMarker((cDwPanel)_panelService, dw.checkLic(licenseT.dw_service));
					showPanel((cDwPanel)_panelService, tbbService);
					if (!((cDwPanel)_panelService).initialized)
					{
						_panelService.init(_whDb);
					}
				}
			}
			finally
			{
				resumeRedrawContent();
			}
		}
	}

	/// <summary>
	/// Returns true only when this call created the order panel. It returns false when the panel
	/// was already visible, already existed or could not be created. The panel's init runs on every
	/// switch.
	/// </summary>
	private bool displayPanelOrder()
	{
		if (_panelOrder?.isStateVisible ?? false)
		{
			return false;
		}
		bool isNew = _panelOrder == null;
		if (panelOrder() != null)
		{
			applicationMarker((cDwPanel)_panelOrder);
			showPanel((cDwPanel)_panelOrder, tbbOrder);
			_panelOrder.init();
		}
		else
		{
			isNew = false;
		}
		return isNew;
	}

	/// <summary>
	/// Same contract as displayPanelOrder for the purchase panel, with content redraw suspended
	/// while it is created and shown.
	/// </summary>
	private bool displayPanelPurchase()
	{
		if (_panelPurchase?.isStateVisible ?? false)
		{
			return false;
		}
		try
		{
			suspendRedrawContent();
			bool isNew = _panelPurchase == null;
			if (panelPurchase() != null)
			{
				applicationMarker((cDwPanel)_panelPurchase);
				showPanel((cDwPanel)_panelPurchase, tbbPurchase);
				_panelPurchase.init();
			}
			else
			{
				isNew = false;
			}
			return isNew;
		}
		finally
		{
			resumeRedrawContent();
		}
	}

	/// <summary>
	/// Same contract for the purchase invoice panel: true only when it is created by this call.
	/// </summary>
	private bool displayPanelPurchaseInvoice()
	{
		if (_panelPurchaseInvoice?.isStateVisible ?? false)
		{
			return false;
		}
		try
		{
			suspendRedrawContent();
			bool isNew = _panelPurchaseInvoice == null;
			if (panelPurchaseInvoice() != null)
			{
				applicationMarker((cDwPanel)_panelPurchaseInvoice);
				showPanel((cDwPanel)_panelPurchaseInvoice, tbbPurchaseInvoice);
				_panelPurchaseInvoice.init();
			}
			else
			{
				isNew = false;
			}
			return isNew;
		}
		finally
		{
			resumeRedrawContent();
		}
	}

	/// <summary>
	/// Same contract for the travel cost panel: true only when it is created by this call.
	/// </summary>
	private bool displayPanelTravelCost()
	{
		if (_panelTravelCost?.isStateVisible ?? false)
		{
			return false;
		}
		try
		{
			suspendRedrawContent();
			bool isNew = _panelTravelCost == null;
			if (panelTravelCost() != null)
			{
				applicationMarker((cDwPanel)_panelTravelCost);
				showPanel((cDwPanel)_panelTravelCost, tbbTravelCost);
				_panelTravelCost.init();
			}
			else
			{
				isNew = false;
			}
			return isNew;
		}
		finally
		{
			resumeRedrawContent();
		}
	}

	/// <summary>
	/// The PM and man power panels have no initialized check here; their init runs on every switch
	/// into them.
	/// </summary>
	private void displayPanelPM()
	{
		if (!(_panelPM?.isStateVisible ?? false))
		{
			try
			{
				suspendRedrawContent();
				if (panelPM() != null)
				{
					applicationMarker(_panelPM);
					showPanel(_panelPM, tbbPM);
					((IPanelPM)_panelPM).init();
				}
			}
			finally
			{
				resumeRedrawContent();
			}
		}
	}

	private void displayPanelManPower()
	{
		if (!(_panelManPower?.isStateVisible ?? false))
		{
			try
			{
				suspendRedrawContent();
				if (panelManPower() != null)
				{
					applicationMarker(_panelManPower);
					showPanel(_panelManPower, tbbManPower);
					((IPanelManPower)_panelManPower).init();
				}
			}
			finally
			{
				resumeRedrawContent();
			}
		}
	}

	/// <summary>
	/// Event panel follows the common pattern, marking the module unlicensed in the status bar when
	/// the dw_event check fails.
	/// </summary>
	private void displayPanelEvent()
	{
		if (!(_panelEvent?.isStateVisible ?? false))
		{
			try
			{
				suspendRedrawContent();
				if (panelEvent() != null)
				{
					applicationMarker(_panelEvent, dw.checkLic(licenseT.dw_event));
					showPanel(_panelEvent, tbbEvent);
					if (!_panelEvent.initialized)
					{
						_panelEvent.init(_whDb);
					}
				}
			}
			finally
			{
				resumeRedrawContent();
			}
		}
	}

	/// <summary>
	/// Maps an objectT to the module that owns it and opens that panel without navigating to a
	/// particular object; values not listed do nothing. Any exception, including the one showPanel
	/// throws on failed validation, is swallowed, so callers get no error.
	/// </summary>
	internal void displayApplication(objectT ot)
	{
		try
		{
			switch (ot)
			{
			case objectT.controlNumber:
			case objectT.project:
			case objectT.projectEquip:
			case objectT.projectInventories:
			case objectT.project_validity:
				displayPanelProject(navigatePending: false);
				break;
			case objectT.eventMail:
			case objectT.eventLog:
				displayPanelEvent();
				break;
			case objectT.reference_processManual:
			case objectT.task_processManual:
				displayPanelPM();
				break;
			case objectT.order:
			case objectT.order_docaddr:
				displayPanelOrder();
				break;
			case objectT.purchase:
			case objectT.purchase_docaddr:
				displayPanelPurchase();
				break;
			case objectT.purchaseInvoice:
				displayPanelPurchaseInvoice();
				break;
			case objectT.travelCost:
				displayPanelTravelCost();
				break;
			case objectT.transmission:
			case objectT.report:
				displayPanelService();
				break;
			case objectT.contractCode:
			case objectT.contract:
				displayPanelContract();
				break;
			case objectT.buildingCharacteristic:
			case objectT.building:
			case objectT.buildingHistory:
			case objectT.buildingEvent:
			case objectT.sensor:
				displayPanelBuilding();
				break;
			case objectT.CRM:
			case objectT.survey:
			case objectT.duty:
			case objectT.activity:
			case objectT.personnel:
			case objectT.document:
			case objectT.appointment:
				displayPanelActivity();
				break;
			case objectT.note:
			case objectT.address:
			case objectT.person:
			case objectT.addressTree:
				displayPanelAddress();
				break;
			case objectT.entity:
			case objectT.calcPos:
			case objectT.margin:
			case objectT.calcGroup:
				displayPanelScProject();
				break;
			case objectT.XMLImport:
			case objectT.node:
			case objectT.module:
			case objectT.position:
			case objectT.posAttribute:
			case objectT.templateLib:
			case objectT.procedure:
			case objectT.projectItem:
			case objectT.calculation:
			case objectT.calcProject:
				displayPanelSpeedCalc();
				break;
			// wh_project asks only for dw_load, while dw_warehouse asks for dw_warehouse |
			// dw_load; the flags matter only while the panel does not exist yet.
			case objectT.wh_project:
				displayPanelWhProject(licenseT.dw_load);
				break;
			case objectT.dw_warehouse:
				displayPanelWhProject(licenseT.dw_warehouse | licenseT.dw_load);
				break;
			case objectT.productCount:
			case objectT.product:
				displayPanelProduct();
				break;
			case objectT.manPower:
				displayPanelManPower();
				break;
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Factory pattern shared by the panelX methods. Each creates its panel once when licensed,
	/// docks it to fill, names it and keeps it hidden until showPanel. It passes the panel to
	/// insertControl with panelProject and gives it the main-menu callbacks. If the module factory
	/// returns null, null is returned and the next call tries again.
	/// </summary>
	private cDwPanelExternal panelProduct()
	{
		if (_panelProduct == null && hasLicPanelProduct)
		{
			IPanelProduct productPanel = cWarehouseConnect.iWarehouse.createPanelProduct();
			if (productPanel == null)
			{
				return null;
			}
			_panelProduct = (cDwPanelExternal)productPanel;
			_panelProduct.Dock = System.Windows.Forms.DockStyle.Fill;
			_panelProduct.Name = "_panelProduct";
			_panelProduct.Visible = false;
			insertControl(_panelProduct, panelProject, true);
			productPanel.initMenu(mainMenuIndex, mainMenu_Popup);
		}
		return _panelProduct;
	}

	private IPanelOrder panelOrder()
	{
		if (_panelOrder == null && hasLicPanelOrder)
		{
			_panelOrder = cOrderConnect.iOrder.createPanelOrderWrapper(this, orderProcessT.order);
			if (_panelOrder == null)
			{
				return null;
			}
			// The order-processing wrappers are also sized to the tool strip container before
			// insertion, in addition to docking.
			_panelOrder.Dock = System.Windows.Forms.DockStyle.Fill;
			_panelOrder.Name = "_panelOrder";
			_panelOrder.Visible = false;
			((Control)_panelOrder).Size = toolStripContainer1.Size;
			insertControl((Control)_panelOrder, panelProject, true);
		}
		return _panelOrder;
	}

	private IPanelOrder panelPurchase()
	{
		if (_panelPurchase == null && hasLicPanelPurchase)
		{
			_panelPurchase = cOrderConnect.iOrder.createPanelOrderWrapper(this, orderProcessT.purchase);
			if (_panelPurchase == null)
			{
				return null;
			}
			_panelPurchase.Dock = System.Windows.Forms.DockStyle.Fill;
			_panelPurchase.Name = "_panelPurchase";
			_panelPurchase.Visible = false;
			((Control)_panelPurchase).Size = toolStripContainer1.Size;
			insertControl((Control)_panelPurchase, panelProject, true);
		}
		return _panelPurchase;
	}

	private IPanelPurchaseInvoice panelPurchaseInvoice()
	{
		if (_panelPurchaseInvoice == null && hasLicPanelPurchaseInvoice)
		{
			_panelPurchaseInvoice = cOrderConnect.iOrder.createPanelPurchaseInvoiceWrapper(this);
			if (_panelPurchaseInvoice == null)
			{
				return null;
			}
			_panelPurchaseInvoice.Dock = System.Windows.Forms.DockStyle.Fill;
			_panelPurchaseInvoice.Name = "_panelPurchaseInvoice";
			_panelPurchaseInvoice.Visible = false;
			((Control)_panelPurchaseInvoice).Size = toolStripContainer1.Size;
			insertControl((Control)_panelPurchaseInvoice, panelProject, true);
		}
		return _panelPurchaseInvoice;
	}

	private IPanelTravelCost panelTravelCost()
	{
		if (_panelTravelCost == null && hasLicPanelTravelCost)
		{
			_panelTravelCost = cOrderConnect.iOrder.createPanelTravelCostWrapper(this);
			if (_panelTravelCost == null)
			{
				return null;
			}
			_panelTravelCost.Dock = System.Windows.Forms.DockStyle.Fill;
			_panelTravelCost.Name = "_panelTravelCost";
			_panelTravelCost.Visible = false;
			((Control)_panelTravelCost).Size = toolStripContainer1.Size;
			insertControl((Control)_panelTravelCost, panelProject, true);
		}
		return _panelTravelCost;
	}

	private cDwPanelExternal panelWhProject(licenseT neededLic)
	{
		if (_panelWhProject == null && hasLicPanelWhProduct(neededLic))
		{
			// Unlike the other factories, a null from createPanelWhProject throws
			// cDwMsg.noErrorException instead of returning null; the callers' catch blocks receive
			// it.
			IPanelWhProject panel = cWarehouseConnect.iWarehouse.createPanelWhProject() ?? throw cDwMsg.noErrorException;
			_panelWhProject = (cDwPanelExternal)panel;
			_panelWhProject.Dock = System.Windows.Forms.DockStyle.Fill;
			_panelWhProject.Name = "_panelWhProject";
			_panelWhProject.TabIndex = 5;
			_panelWhProject.Visible = false;
			insertControl(_panelWhProject, panelProject, true);
			panel.initMenu(mainMenuIndex, mainMenu_Popup);
		}
		return _panelWhProject;
	}

	private cPanelSpeedCalc panelSpeedCalc()
	{
		if (_panelSpeedCalc == null && hasLicPanelSpeedCalc)
		{
			_panelSpeedCalc = new cPanelSpeedCalc
			{
				Dock = System.Windows.Forms.DockStyle.Fill,
				Name = "_panelSpeedCalc",
				TabIndex = 5,
				Visible = false
			};
			insertControl(_panelSpeedCalc, panelProject, true);
			_panelSpeedCalc.initMenu(mainMenuIndex, mainMenu_Popup);
		}
		return _panelSpeedCalc;
	}

	private cPanelCalcProject panelScProject()
	{
		// A calc project panel whose projectId differs from the active project id is torn down
		// completely: handlers detached, formClosing called, removed from its parent and disposed.
		// The next block then builds a fresh one.
		if (_panelCalcProject != null && _panelCalcProject.projectId != cActiveProject.ap.activeProjectId)
		{
			_panelCalcProject.AttributesChanged -= panelCalcProject_AttributesChanged;
			cActiveProject.ap.ProjectActivated -= panelCalcProject_ProjectActivated;
			_panelCalcProject.formClosing();
			_panelCalcProject.Parent.Controls.Remove(_panelCalcProject);
			_panelCalcProject.Dispose();
			_panelCalcProject = null;
		}
		if (_panelCalcProject == null && hasLicPanelScProject)
		{
			_panelCalcProject = new cPanelCalcProject
			{
				Dock = System.Windows.Forms.DockStyle.Fill,
				Name = "_panelCalcProject",
				TabIndex = 5,
				Visible = false
			};
			insertControl(_panelCalcProject, panelProject, true);
			_panelCalcProject.initMenu(mainMenuIndex, mainMenu_Popup);
			// Both subscriptions are undone on rebuild above and in OnClosing.
			_panelCalcProject.AttributesChanged += panelCalcProject_AttributesChanged;
			cActiveProject.ap.ProjectActivated += panelCalcProject_ProjectActivated;
		}
		return _panelCalcProject;
	}

	private cPanelAddress panelAddress()
	{
		// The address licence comes from IUserRights.hasLicPanelAddress instead of a property of
		// this form.
		if (_panelAddress == null && dw.userRights().hasLicPanelAddress)
		{
			// The field is typed cPanelAddress but holds the cPanelAddressDynamic subclass; the
			// event, building and contract panels are created the same way.
			_panelAddress = new cPanelAddressDynamic
			{
				Dock = System.Windows.Forms.DockStyle.Fill,
				Name = "_panelAddress",
				TabIndex = 5,
				Visible = false
			};
			insertControl(_panelAddress, panelProject, true);
			_panelAddress.initMenu(mainMenuIndex, mainMenu_Popup);
		}
		return _panelAddress;
	}

	private cPanelActivity panelActivity()
	{
		if (_panelActivity == null && hasLicPanelActivity)
		{
			_panelActivity = new cPanelActivity
			{
				Dock = System.Windows.Forms.DockStyle.Fill,
				Name = "_panelActivity",
				TabIndex = 5,
				Visible = false
			};
			insertControl(_panelActivity, panelProject, true);
			// Only the activity panel is scaled to this form's screen after insertion.
			_panelActivity.scaleToScreen(this);
			_panelActivity.initMenu(mainMenuIndex, mainMenu_Popup);
		}
		return _panelActivity;
	}

	private cPanelEvent panelEvent()
	{
		if (_panelEvent == null && hasLicPanelEvent)
		{
			_panelEvent = new cPanelEventDynamic
			{
				Dock = System.Windows.Forms.DockStyle.Fill,
				Name = "_panelEvent",
				TabIndex = 5,
				Visible = false
			};
			insertControl(_panelEvent, panelProject, true);
			_panelEvent.initMenu(mainMenuIndex, mainMenu_Popup);
		}
		return _panelEvent;
	}

	private cPanelBuilding panelBuilding()
	{
		if (_panelBuilding == null && hasLicPanelBuilding)
		{
			_panelBuilding = new cPanelBuildingDynamic
			{
				Dock = System.Windows.Forms.DockStyle.Fill,
				Name = "_panelBuilding",
				TabIndex = 5,
				Visible = false
			};
			insertControl(_panelBuilding, panelProject, true);
			_panelBuilding.initMenu(mainMenuIndex, mainMenu_Popup);
		}
		return _panelBuilding;
	}

	private cPanelContract panelContract()
	{
		if (_panelContract == null && hasLicPanelContract)
		{
			_panelContract = new cPanelContractDynamic
			{
				Dock = System.Windows.Forms.DockStyle.Fill,
				Name = "_panelContract",
				TabIndex = 5,
				Visible = false
			};
			insertControl(_panelContract, panelProject, true);
			_panelContract.initMenu(mainMenuIndex, mainMenu_Popup);
		}
		return _panelContract;
	}

	private IPanelService panelService()
	{
		if (_panelService == null && hasLicPanelService)
		{
			// The service module's result is cast to cDwPanel first; the IPanelService field is
			// set only after the null check.
			cDwPanel panel = (cDwPanel)cServiceConnect.iService.createPanelService();
			if (panel == null)
			{
				return null;
			}
			_panelService = (IPanelService)panel;
			panel.Dock = System.Windows.Forms.DockStyle.Fill;
			panel.Name = "_panelService";
			panel.TabIndex = 5;
			panel.Visible = false;
			insertControl(panel, panelProject, true);
			_panelService.initMenu(mainMenuIndex, mainMenu_Popup);
		}
		return _panelService;
	}

	private cDwPanelExternal panelPM()
	{
		if (_panelPM == null && hasLicPanelPM)
		{
			IPanelPM panel = cPMConnect.iPM.createPanelPM();
			if (panel == null)
			{
				return null;
			}
			_panelPM = (cDwPanelExternal)panel;
			_panelPM.Dock = System.Windows.Forms.DockStyle.Fill;
			_panelPM.Name = "_panelPM";
			_panelPM.TabIndex = 5;
			_panelPM.Visible = false;
			insertControl(_panelPM, panelProject, true);
			panel.initMenu(mainMenuIndex, mainMenu_Popup);
		}
		return _panelPM;
	}

	private IPanelManPower panelManPower()
	{
		if (_panelManPower == null && hasLicPanelManPower)
		{
			IPanelManPower panel = cManPowerConnect.iManPower.createPanelManPower();
			if (panel == null)
			{
				return null;
			}
			_panelManPower = (cPanelManPower)panel;
			_panelManPower.Dock = System.Windows.Forms.DockStyle.Fill;
			_panelManPower.Name = "_panelManPower";
			_panelManPower.TabIndex = 5;
			_panelManPower.Visible = false;
			insertControl(_panelManPower, panelProject, true);
			panel.initMenu(mainMenuIndex, mainMenu_Popup);
		}
		return _panelManPower;
	}

	/// <summary>
	/// The status bar save button commits pending edits through the form's Validate.
	/// </summary>
	private void cmdSave_Click(object sender, EventArgs e)
	{
		Validate();
	}

	/// <summary>
	/// Returns the mmMain position before which a menu named menuName belongs. It locates menuName
	/// in mainMenuNames, then returns the strip index of the first later name that is already
	/// present, or the View menu's index if none is. Example: for "mmiAddressMain" with a strip of
	/// File, mmiOrderMain, View, the scan from "mmiActivityMain" first finds mmiOrderMain and
	/// returns 1. An unknown name skips the scan and yields the View index, which is 1 while only
	/// the designer menus exist.
	/// </summary>
	private int mainMenuIndex(string menuName)
	{
		int i = 0;
		while (i < mainMenuNames.Length && menuName != mainMenuNames[i])
		{
			i++;
		}
		i++;
		for (; i < mainMenuNames.Length; i++)
		{
			int index = mmMain.Items.IndexOfKey(mainMenuNames[i]);
			if (index >= 0)
			{
				return index;
			}
		}
		return mmMain.Items.IndexOf(mmiViewMain);
	}

	/// <summary>
	/// Sets menu and toolbar visibility from the licences, then runs hideSeparators on the File
	/// menu and the toolbar after all items have their final visibility.
	/// </summary>
	private void initMainMenu()
	{
		// Keeps a File menu entry and its toolbar button in step.
		void setVisible(cDwToolStripMenuItem mmi, cDwToolStripButton tbb, bool ena)
		{
			mmi.Visible = ena;
			tbb.Visible = ena;
		}
		IUserRights uRight = dw.userRights();
		tbbPortal.Visible = dw.startModule != dw.startModuleT.speedCalc;
		setVisible(mmiProject, tbbProject, anyProjectLic);
		setVisible(mmiAddress, tbbAddress, uRight.hasLicPanelAddress);
		setVisible(mmiActivity, tbbActivity, uRight.checkLic(licenseT.dw_activity));
		// The reminder entry has no toolbar button; it is shown for licensed users unless
		// g_reminder_disabled is set.
		mmiReminder.Visible = !uRight.noLic && !dw.dwSetting.Bool(settingT.g_reminder_disabled);
		setVisible(mmiProduct, tbbProduct, uRight.checkLic(licenseT.dw_product_inventory | licenseT.dw_load) || (uRight.checkSiteLic(licenseT.dw_product_inventory | licenseT.dw_load) && !uRight.noLic));
		setVisible(mmiWarehouse, tbbWhPrj, uRight.checkLic(licenseT.dw_warehouse | licenseT.dw_load));
		bool has_license = uRight.checkLic(licenseT.dw_project | licenseT.dw_order_processing_license);
		setVisible(mmiOrder, tbbOrder, has_license && cOrderDocumentTypeRights.hasOrderLicense);
		setVisible(mmiPurchase, tbbPurchase, has_license && cOrderDocumentTypeRights.hasPurchaseLicense);
		// Purchase invoice, event, building, contract and service are shown here on the site
		// licence alone, while their panel factories check the hasLicPanelX properties; a licence
		// rule change touches both places.
		setVisible(mmiPurchaseInvoice, tbbPurchaseInvoice, uRight.checkSiteLic(licenseT.dw_order_processing_purchaseInvoice));
		setVisible(mmiTravelCost, tbbTravelCost, has_license && uRight.checkLic(licenseT.dw_DWValuation));
		setVisible(mmiEvent, tbbEvent, uRight.checkSiteLic(licenseT.dw_event));
		setVisible(mmiBuilding, tbbBuilding, uRight.checkSiteLic(licenseT.dw_building));
		setVisible(mmiContract, tbbContract, uRight.checkSiteLic(licenseT.dw_contract));
		setVisible(mmiService, tbbService, uRight.checkSiteLic(licenseT.dw_service));
		setVisible(mmiPM, tbbPM, uRight.checkLic(licenseT.dw_PM));
		setVisible(mmiManPower, tbbManPower, uRight.checkLic(licenseT.dw_manPower));
		// has_license is reused: from here on it means dw_load | dw_validityLoad for the two speed
		// calc entries.
		has_license = uRight.checkLic(licenseT.dw_load | licenseT.dw_validityLoad);
		setVisible(mmiSpeedCalc, tbbSpeedCalc, has_license);
		setVisible(mmiSpeedCalcProject, tbbSpeedCalcProject, has_license);
		// The price update entry depends on checkLic with dw_attributesVariables | dw_defTables
		// and has no toolbar button.
		mmiFutuPrice.Visible = uRight.checkLic(licenseT.dw_attributesVariables | licenseT.dw_defTables);
		mmiFile.hideSeparators();
		tbarProject.hideSeparators();
	}

	/// <summary>
	/// Handed to the panels through initMenu and initProjectMenu; it commits pending edits via
	/// Validate.
	/// </summary>
	private void mainMenu_Popup(object sender, EventArgs e)
	{
		Validate();
	}

	private void mmiFile_Popup(object sender, EventArgs e)
	{
		Validate();
	}

	/// <summary>
	/// Template for the module click handlers. It returns if another switch is running, sets
	/// _syncMM, suspends layout and displays the module. Any exception, including a failed
	/// validation in showPanel, is reported with the module name. The finally block resumes layout
	/// and clears the flag. Toolbar buttons call these same handlers, so both paths share the
	/// guard.
	/// </summary>
	private void mmiProject_Click(object sender, EventArgs e)
	{
		if (_syncMM)
		{
			return;
		}
		try
		{
			_syncMM = true;
			SuspendLayout();
			displayPanelProject(navigatePending: false);
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.project");
		}
		finally
		{
			ResumeLayout();
			_syncMM = false;
		}
	}

	private void mmiTerminate_Click(object sender, EventArgs e)
	{
		Close();
	}

	private void mmiSpeedCalc_Click(object sender, EventArgs e)
	{
		if (_syncMM)
		{
			return;
		}
		try
		{
			_syncMM = true;
			SuspendLayout();
			displayPanelSpeedCalc();
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.speedCalc");
		}
		finally
		{
			ResumeLayout();
			_syncMM = false;
		}
	}

	/// <summary>
	/// The speed calc project needs the project selected in panelProject to become the active
	/// project; if activation is refused nothing is shown. After the switch, the project is saved
	/// as a favourite.
	/// </summary>
	private void mmiSpeedCalcProject_Click(object sender, EventArgs e)
	{
		if (!cActiveProject.ap.requestActivation(panelProject.projectId))
		{
			return;
		}
		try
		{
			SuspendLayout();
			displayPanelScProject();
			ResumeLayout();
			panelProject.saveFavorite();
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.speedCalc (" + rscMainMessages.fWarehouse_mmiSpeedCalcProjectClick1 + ")");
		}
		finally
		{
			ResumeLayout();
		}
	}

	private void mmiAddress_Click(object sender, EventArgs e)
	{
		if (_syncMM)
		{
			return;
		}
		try
		{
			_syncMM = true;
			SuspendLayout();
			displayPanelAddress();
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.address");
		}
		finally
		{
			ResumeLayout();
			_syncMM = false;
		}
	}

	private void mmiFutuPrice_Click(object sender, EventArgs e)
	{
		// The price update runs only after the selected project has become the active one.
		if (cActiveProject.ap.requestActivation(panelProject.projectId))
		{
			cDwFutuTools.FuturaPriceUpdate(this);
		}
	}

	private void mmiWarehouseMain_Popup(object sender, EventArgs e)
	{
		mainMenu_Popup(sender, e);
	}

	private void mmiProduct_Click(object sender, EventArgs e)
	{
		if (_syncMM)
		{
			return;
		}
		try
		{
			_syncMM = true;
			SuspendLayout();
			displayPanelProduct();
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.warehouse");
		}
		finally
		{
			ResumeLayout();
			_syncMM = false;
		}
	}

	/// <summary>
	/// Like the calc project path, this requires activating the selected project and saves it as a
	/// favourite after the switch. An early return still passes through finally, which clears
	/// _syncMM.
	/// </summary>
	private void mmiWarehouse_Click(object sender, EventArgs e)
	{
		if (_syncMM)
		{
			return;
		}
		try
		{
			_syncMM = true;
			if (!cActiveProject.ap.requestActivation(panelProject.projectId))
			{
				return;
			}
			SuspendLayout();
			displayPanelWhProject(licenseT.dw_warehouse | licenseT.dw_load);
			ResumeLayout();
			panelProject.saveFavorite();
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.warehouse (" + rscMainMessages.fWarehouse_mmiWarehouse_Click1 + ")");
		}
		finally
		{
			ResumeLayout();
			_syncMM = false;
		}
	}

	private void mmiActivity_Click(object sender, EventArgs e)
	{
		if (_syncMM)
		{
			return;
		}
		try
		{
			_syncMM = true;
			// Activity, like man power below, requires the selected project to be activated before
			// the panel opens.
			if (!cActiveProject.ap.requestActivation(panelProject.projectId))
			{
				return;
			}
			SuspendLayout();
			displayPanelActivity();
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.activity");
		}
		finally
		{
			ResumeLayout();
			_syncMM = false;
		}
	}

	private void mmiReminder_Click(object sender, EventArgs e)
	{
		if (_syncMM)
		{
			return;
		}
		try
		{
			_syncMM = true;
			// Opens the reminder form; there is no panel switch, so layout is not suspended.
			cReminder.reminder.showForm();
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_mmiReminderClick1, ex);
		}
		finally
		{
			_syncMM = false;
		}
	}

	private void mmiOrder_Click(object sender, EventArgs e)
	{
		if (_syncMM)
		{
			return;
		}
		try
		{
			_syncMM = true;
			SuspendLayout();
			displayPanelOrder();
			// After the switch the order panel is refilled for the project selected in
			// panelProject; the null-conditional call skips this when the panel could not be
			// created.
			_panelOrder?.fill(panelProject.projectId);
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.order");
		}
		finally
		{
			ResumeLayout();
			_syncMM = false;
		}
	}

	private void mmiPurchase_Click(object sender, EventArgs e)
	{
		if (_syncMM)
		{
			return;
		}
		try
		{
			_syncMM = true;
			SuspendLayout();
			displayPanelPurchase();
			// Same refill for the purchase panel with the selected project.
			_panelPurchase?.fill(panelProject.projectId);
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.purchase");
		}
		finally
		{
			ResumeLayout();
			_syncMM = false;
		}
	}

	private void mmiPurchaseInvoice_Click(object sender, EventArgs e)
	{
		if (_syncMM)
		{
			return;
		}
		try
		{
			_syncMM = true;
			SuspendLayout();
			displayPanelPurchaseInvoice();
			// Purchase invoices are refilled without a project argument, as are travel costs
			// below.
			_panelPurchaseInvoice?.fill();
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.purchaseInvoice");
		}
		finally
		{
			ResumeLayout();
			_syncMM = false;
		}
	}

	private void mmiTravelCost_Click(object sender, EventArgs e)
	{
		if (_syncMM)
		{
			return;
		}
		try
		{
			_syncMM = true;
			SuspendLayout();
			displayPanelTravelCost();
			_panelTravelCost?.fill();
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.travelCost");
		}
		finally
		{
			ResumeLayout();
			_syncMM = false;
		}
	}

	private void mmiEvent_Click(object sender, EventArgs e)
	{
		if (_syncMM)
		{
			return;
		}
		try
		{
			_syncMM = true;
			SuspendLayout();
			displayPanelEvent();
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.event");
		}
		finally
		{
			ResumeLayout();
			_syncMM = false;
		}
	}

	private void mmiBuilding_Click(object sender, EventArgs e)
	{
		if (_syncMM)
		{
			return;
		}
		try
		{
			_syncMM = true;
			SuspendLayout();
			displayPanelBuilding();
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.building");
		}
		finally
		{
			ResumeLayout();
			_syncMM = false;
		}
	}

	private void mmiContract_Click(object sender, EventArgs e)
	{
		if (_syncMM)
		{
			return;
		}
		try
		{
			_syncMM = true;
			SuspendLayout();
			displayPanelContract();
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.contract");
		}
		finally
		{
			ResumeLayout();
			_syncMM = false;
		}
	}

	private void mmiService_Click(object sender, EventArgs e)
	{
		if (_syncMM)
		{
			return;
		}
		try
		{
			_syncMM = true;
			SuspendLayout();
			displayPanelService();
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.service");
		}
		finally
		{
			ResumeLayout();
			_syncMM = false;
		}
	}

	private void mmiPM_Click(object sender, EventArgs e)
	{
		if (_syncMM)
		{
			return;
		}
		try
		{
			_syncMM = true;
			SuspendLayout();
			displayPanelPM();
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.processManual");
		}
		finally
		{
			ResumeLayout();
			_syncMM = false;
		}
	}

	private void mmiManPower_Click(object sender, EventArgs e)
	{
		if (_syncMM)
		{
			return;
		}
		try
		{
			_syncMM = true;
			if (!cActiveProject.ap.requestActivation(panelProject.projectId))
			{
				return;
			}
			SuspendLayout();
			displayPanelManPower();
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.manPower");
		}
		finally
		{
			ResumeLayout();
			_syncMM = false;
		}
	}

	/// <summary>
	/// Commits edits, shows the quick view entries only with user right 4002 at
	/// rightsT.newEditable, and syncs the large icons check mark with the saved setting.
	/// </summary>
	private void mmiViewMain_Popup(object sender, EventArgs e)
	{
		Validate();

		mmiViewQuickView.Visible = dw.userRights().hasUserRight(4002, rightsT.newEditable);

		mmiViewLargeIconsToggle.Checked = settingT.large_icons.Bool();
	}

	private void mmiViewUpdate_Click(object sender, EventArgs e)
	{
		updateView();
	}

	private void mmiViewQuickViewOn_Click(object sender, EventArgs e)
	{
		// Quick view on and off go through the optional cSwitchPanel.displayQuickView delegate;
		// nothing happens when none is registered.
		cSwitchPanel.displayQuickView?.Invoke(on: true);
	}

	private void mmiViewQuickViewOff_Click(object sender, EventArgs e)
	{
		cSwitchPanel.displayQuickView?.Invoke(on: false);
	}

	/// <summary>
	/// The check mark is read before it changes, so the new state is its inverse. The setting is
	/// stored before the icons switch, and mmiViewMain_Popup reads it back on the next opening.
	/// </summary>
	private void mmiViewLargeIconsToggle_Click(object sender, EventArgs e)
	{
		bool large = !mmiViewLargeIconsToggle.Checked;
		settingT.large_icons.Set(large);
		useLargeIcons(large);
	}

	/// <summary>
	/// Extra items are added on the first opening only, with _mciSettings as the flag. The Ustn
	/// menu is inserted at the user menu's index, directly before it, and the crosscom import entry
	/// is placed through insertMenuItem relative to mmiExtraImportPackage.
	/// </summary>
	private void mmiExtraMain_Popup(object sender, EventArgs e)
	{
		Validate();
		if (_mciSettings == null)
		{
			mmiExtraMain.DropDownItems.Add(_mciSettings = new cSettingContextMenu());
			mmiExtraMain.DropDownItems.Add(_mciUser = new cUserContextMenu());
			IUserRights uRights = dw.userRights();
			if (uRights.checkSiteLic(licenseT.dw_displayItems_format))
			{
				_mmiUstn = cCadProjectConnect.iCadProject.createUstnMenu();
				if (_mmiUstn != null)
				{
					mmiExtraMain.DropDownItems.Insert(mmiExtraMain.DropDownItems.IndexOf(_mciUser), _mmiUstn);
				}
			}
			if (uRights.checkSiteLic(licenseT.dw_validity_management))
			{
				mmiExtraMain.insertMenuItem(rscMainCaptions.mmiCrosscomFileImport, mmiCrosscomFileImport_Click, mmiExtraImportPackage);
			}
		}
	}

	/// <summary>
	/// Type, variable and common-variable administration are enabled only when
	/// fAttrAdmin.allowAdmin() permits; the other attribute entries stay enabled.
	/// </summary>
	private void mmiExtraAttribute_DropDownOpening(object sender, EventArgs e)
	{
		bool enaAdmin = fAttrAdmin.allowAdmin();
		mmiExtraAttrType.Enabled = enaAdmin;
		mmiExtraAttrVar.Enabled = enaAdmin;
		mmiExtraDwCommonVariable.Enabled = enaAdmin;
	}

	/// <summary>
	/// Refreshes the product panel only if it exists and has been initialised.
	/// </summary>
	void IFWarehouseBase.updatePanelProduct()
	{
		if (_panelProduct != null && ((IPanelProduct)_panelProduct).initialized)
		{
			_panelProduct.updateView();
		}
	}

	void IFWarehouseBase.updatePanelProject()
	{
		panelProject.updateView();
	}

	/// <summary>
	/// Returns null until the warehouse project panel has been created.
	/// </summary>
	IPanelWhProject IFWarehouse.getWhProjectPanel()
	{
		return _panelWhProject as IPanelWhProject;
	}

	private void mmiExtraAttrType_Click(object sender, EventArgs e)
	{
		fAttrAdmin.start(this, attrLevelT.type, mmiExtraAttrType_prepareUsageQuery, usage: true);
	}

	/// <summary>
	/// Supplies the usage query for the attribute type admin dialog; other commands are ignored.
	/// dataType 0 to 3 picks the string, integer, real or date column and renders it as text, dates
	/// with the style from dw.getSqlDateStyle(). e.whereCond limits the rows, and the result is
	/// sorted by category and then type, each by sequence and name.
	/// </summary>
	private void mmiExtraAttrType_prepareUsageQuery(object sender, attributeUsageEventArgs e)
	{
		if (e.command != attributeUsageEventArgs.commandT.query)
		{
			return;
		}
		e.query = string.Format("SELECT tDwAttributeCategory.name AS categoryName, tDwAttributeType.name AS attributeName, CASE tDwAttributeType.dataType WHEN 0 THEN tDwAttribute.vString WHEN 1 THEN CONVERT(nvarchar, tDwAttribute.vInt) WHEN 2 THEN CONVERT(nvarchar, tDwAttribute.vReal) WHEN 3 THEN CONVERT(nvarchar, tDwAttribute.vDateTime, {1}) END AS valString FROM tDwAttribute LEFT OUTER JOIN tDwAttributeCategory RIGHT OUTER JOIN tDwAttributeType ON tDwAttributeCategory.id = tDwAttributeType.categoryId ON tDwAttribute.attrId = tDwAttributeType.id WHERE " + e.whereCond + " ORDER BY tDwAttributeCategory.sequence, tDwAttributeCategory.name, tDwAttributeType.sequence, tDwAttributeType.name ", (e.queryLevel == attributeUsageEventArgs.queryLevelT.attribute) ? "tDwAttributeType" : "tDwAttribute", dw.getSqlDateStyle());
		// Tags the result for the attribute type value Excel export.
		e.excelId = exportT.attributeTypeValue;
	}

	private void mmiExtraAttr_Click(object sender, EventArgs e)
	{
		fAttr.start(this);
	}

	private void mmiExtraAttrVar_Click(object sender, EventArgs e)
	{
		fAttributeVariable.start(this);
	}

	private void mmiExtraAttrFile_Click(object sender, EventArgs e)
	{
		dw.projectCommunication.attributeRequestFromFile(0);
	}

	private void mmiExtraDwIndex_Click(object sender, EventArgs e)
	{
		fDwIndex.start(this);
	}

	private void mmiExtraDwCommonVariable_Click(object sender, EventArgs e)
	{
		fVariable.openForm(this, dw.whDb, "tDwCommonVariable", false);
	}

	private void mmiExtraNewsAdmin_Click(object sender, EventArgs e)
	{
		fNewsAdmin.start(this);
	}

	private void mmiExtraLinkListCommon_Click(object sender, EventArgs e)
	{
		// The common link list entry only shows an info message; mmiExtraLinkList_DropDownOpening
		// re-enables it on every opening.
		cDwMsg.info(rscMainMessages.fWarehouse_mmiExtraLinkListCommonMoved);
	}

	private void mmiExtraLinkList_DropDownOpening(object sender, EventArgs e)
	{
		mmiExtraLinkListCommon.Enabled = true;
		// The cleanup entry is shown only when the login name, lower-cased, equals
		// "administrator".
		mmiCleanupStore.Visible = dw.userName().ToLower() == "administrator";
	}

	private void mmiCleanupStore_Click(object sender, EventArgs e)
	{
		cCleanupStore.start(this);
	}

	private void mmiExtraLinkListUser_Click(object sender, EventArgs e)
	{
		// Opens the link list keyed by "User" and the current user id, passing along the clicked
		// item's text.
		fLinkList.start(this, "User", dw.userId(), ((ToolStripMenuItem)sender).Text);
	}

	private void mmiExtraCSVMultiImport_Click(object sender, EventArgs e)
	{
		cSpeedCalcConnect.iSpeedCalc.runCSVMultiImport(this);
	}

	private void mmiExtraImportPackage_Click(object sender, EventArgs e)
	{
		fPackageManager.start(this);
	}

	private void mmiCrosscomFileImport_Click(object sender, EventArgs e)
	{
		cCrosscomConnect.iCrosscom.importFiles(this);
	}

	private void mmiExtraContext_Click(object sender, EventArgs e)
	{
		fContext.start(this);
	}

	private void mmiHelpMain_Popup(object sender, EventArgs e)
	{
		// Holding Ctrl+Shift+Alt while opening Help writes the current status to the log. On the
		// first opening the designer placeholder is the only item, so Count is 1; it is removed
		// and cHelpContextMenu fills the drop-down, and later openings leave it alone.
		if (ModifierKeys == (Keys.Shift | Keys.Control | Keys.Alt))
		{
			cDwMsg.logCurrentStatus();
		}
		Validate();
		if (mmiHelpMain.DropDownItems.Count == 1)
		{
			mmiHelpMain.DropDownItems.Clear();
			new cHelpContextMenu(mmiHelpMain);
		}
	}

	private void mmiHelpInfo_Click(object sender, EventArgs e)
	{
		fAboutCollect.start(this);
	}

	/// <summary>
	/// Switching to the portal requires successful validation; this window is shown without
	/// waiting, then the portal is brought up.
	/// </summary>
	private void tbbPortal_Click(object sender, EventArgs e)
	{
		if (Validate())
		{
			showWindow(wait: false);
			_fmPortal.showWindow(true);
		}
	}

	/// <summary>
	/// Toolbar buttons delegate to the matching File menu handlers, so project activation, the
	/// _syncMM guard and error reporting are identical for both.
	/// </summary>
	private void tbbProject_Click(object sender, EventArgs e)
	{
		mmiProject_Click(sender, e);
	}

	private void tbbProduct_Click(object sender, EventArgs e)
	{
		mmiProduct_Click(sender, e);
	}

	private void tbbWhPrj_Click(object sender, EventArgs e)
	{
		mmiWarehouse_Click(sender, e);
	}

	private void tbbSpeedCalc_Click(object sender, EventArgs e)
	{
		mmiSpeedCalc_Click(sender, e);
	}

	private void tbbSpeedCalcProject_Click(object sender, EventArgs e)
	{
		mmiSpeedCalcProject_Click(sender, e);
	}

	private void tbbAddress_Click(object sender, EventArgs e)
	{
		mmiAddress_Click(sender, e);
	}

	private void tbbEvent_Click(object sender, EventArgs e)
	{
		mmiEvent_Click(sender, e);
	}

	private void tbbBuilding_Click(object sender, EventArgs e)
	{
		mmiBuilding_Click(sender, e);
	}

	private void tbbContract_Click(object sender, EventArgs e)
	{
		mmiContract_Click(sender, e);
	}

	private void tbbService_Click(object sender, EventArgs e)
	{
		mmiService_Click(sender, e);
	}

	private void tbbActivity_Click(object sender, EventArgs e)
	{
		mmiActivity_Click(sender, e);
	}

	private void tbbOrder_Click(object sender, EventArgs e)
	{
		mmiOrder_Click(sender, e);
	}

	private void tbbPurchase_Click(object sender, EventArgs e)
	{
		mmiPurchase_Click(sender, e);
	}

	private void tbbPurchaseInvoice_Click(object sender, EventArgs e)
	{
		mmiPurchaseInvoice_Click(sender, e);
	}

	private void tbbTravelCost_Click(object sender, EventArgs e)
	{
		mmiTravelCost_Click(sender, e);
	}

	private void tbbPM_Click(object sender, EventArgs e)
	{
		mmiPM_Click(sender, e);
	}

	private void tbbManPower_Click(object sender, EventArgs e)
	{
		mmiManPower_Click(sender, e);
	}

	/// <summary>
	/// Commits edits in the visible module before navigating elsewhere. It activates and selects
	/// this form and has each visible container call forceOnLeave on its grids before the
	/// form-level Validate runs. Failures are only written to the stack trace log, so navigation
	/// still proceeds.
	/// </summary>
	private void savePendingChanges()
	{
		try
		{
			Activate();
			if (CanSelect)
			{
				Select();
			}
			foreach (IDwContainerControl container in toolStripContainer1.ContentPanel.Controls.OfType<IDwContainerControl>())
			{
				if (container.Visible)
				{
					container.informDataGrid(delegate(cDwDataGrid grd)
					{
						grd.forceOnLeave();
					});
				}
			}
			Validate();
		}
		catch (Exception ex)
		{
			cDwMsg.writeStackTrace("Cannot save data before changing to another object", ex);
		}
	}

	/// <summary>
	/// Packs the id and objectT into an sIdOt and forwards to the sIdOt overload of showObject.
	/// </summary>
	void IFWarehouseBase.showObject(Control sourceCtrl, int id, objectT ot, cShowObjectDetails objectDetails, cShowActivityDetails activityDetails)
	{
		((IFWarehouseBase)this).showObject(sourceCtrl, new sIdOt(id, ot), objectDetails, activityDetails);
	}

	/// <summary>
	/// Common shape of the showX entry points: marshal to the UI thread, save pending edits, check
	/// the licence and show an info message instead of an error, show the window and the panel,
	/// then navigate. Here navigatePending is true because navigate follows at once. The optional
	/// activity detail is opened afterwards through showActivity.
	/// </summary>
	private void showProject(int projectId, cShowProjectDetails details, cShowActivityDetails detailActivity = null)
	{
		if (InvokeRequired)
		{
			Invoke(new cSwitchPanel.dlgShowProject(showProject), projectId, details, detailActivity);
			return;
		}
		savePendingChanges();
		try
		{
			if (!anyProjectLic)
			{
				cDwMsg.info(rscMainMessages.fWarehouse_moduleNoLicense, "DW.project");
				return;
			}
			showWindow(wait: true);
			SuspendLayout();
			displayPanelProject(navigatePending: true);
			ResumeLayout();
			panelProject.navigate(projectId, details);
			if (detailActivity != null)
			{
				showActivity(detailActivity);
			}
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.project");
		}
		finally
		{
			ResumeLayout();
		}
	}

	private void showProduct(int id, objectT ot, cShowProductDetails detail)
	{
		if (InvokeRequired)
		{
			Invoke(new cSwitchPanel.dlgShowProduct(showProduct), id, ot, detail);
			return;
		}
		savePendingChanges();
		try
		{
			// Same rule as hasLicPanelProduct, written out inline: a user licence, or a site
			// licence for a user who is not noLic.
			if (!dw.checkLic(licenseT.dw_product_inventory | licenseT.dw_load) && (!dw.userRights().checkSiteLic(licenseT.dw_product_inventory | licenseT.dw_load) || dw.userRights().noLic))
			{
				cDwMsg.info(rscMainMessages.fWarehouse_moduleNoLicense, "DW.warehouse");
				return;
			}
			showWindow(wait: true);
			SuspendLayout();
			displayPanelProduct();
			ResumeLayout();
			((IPanelProduct)_panelProduct).navigate(id, ot, detail);
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.warehouse");
		}
		finally
		{
			ResumeLayout();
		}
	}

	private void showWhProject(int projectId, cShowWhProjectDetails detail)
	{
		if (InvokeRequired)
		{
			Invoke(new cSwitchPanel.dlgWhShowProject(showWhProject), projectId, detail);
			return;
		}
		savePendingChanges();
		try
		{
			licenseT neededLic = licenseT.dw_warehouse | licenseT.dw_load;
			if (!dw.checkLic(neededLic))
			{
				cDwMsg.info(rscMainMessages.fWarehouse_moduleNoLicense, "DW.warehouse, DW.load");
				return;
			}
			// A projectId of -1 with no detail names nothing to open, so only a warning is shown.
			if (projectId == -1 && detail == null)
			{
				cDwMsg.warning(rscMainMessages.fWarehouse_showWarehouse2);
				return;
			}
			showWindow(wait: true);
			SuspendLayout();
			displayPanelWhProject(neededLic);
			ResumeLayout();
			((IPanelWhProject)_panelWhProject).navigate(projectId, detail);
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.warehouse (" + rscMainMessages.fWarehouse_mmiWarehouse_Click1 + ")");
		}
		finally
		{
			ResumeLayout();
		}
	}

	private void showSpeedCalc(sIdOt scObject, cShowScObjectDetails detail)
	{
		if (InvokeRequired)
		{
			Invoke(new cSwitchPanel.dlgShowScObject(showSpeedCalc), scObject, detail);
			return;
		}
		savePendingChanges();
		try
		{
			if (!hasLicPanelSpeedCalc)
			{
				cDwMsg.info(rscMainMessages.fWarehouse_moduleNoLicense, "DW.speedCalc");
				return;
			}
			showWindow(wait: true);
			SuspendLayout();
			displayPanelSpeedCalc();
			ResumeLayout();
			// An empty scObject just opens the speed calc panel without navigating.
			if (!scObject.empty)
			{
				_panelSpeedCalc.navigate(scObject, detail);
			}
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.speedCalc");
		}
		finally
		{
			ResumeLayout();
		}
	}

	/// <summary>
	/// Reached only through showScObjectGuid, which already runs on the UI thread. Guid.Empty opens
	/// the panel without selecting a module.
	/// </summary>
	private void showSModuleByGuid(Guid moduleGuid)
	{
		savePendingChanges();
		try
		{
			if (!hasLicPanelSpeedCalc)
			{
				cDwMsg.info(rscMainMessages.fWarehouse_moduleNoLicense, "DW.speedCalc");
				return;
			}
			showWindow(wait: true);
			SuspendLayout();
			displayPanelSpeedCalc();
			ResumeLayout();
			if (moduleGuid != Guid.Empty)
			{
				_panelSpeedCalc.moduleGuid = moduleGuid;
			}
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.speedCalc");
		}
		finally
		{
			ResumeLayout();
		}
	}

	/// <summary>
	/// Opens the calc project panel and can position it on an object. For a specific objectT an
	/// active project is needed: with activateProject the selected project is activated first, and
	/// an active id of -1 aborts. Errors in this preparation are only logged and the panel is still
	/// shown. Returns true when the panel is usable, and repositions only for a specific objectT
	/// with objectId other than -1.
	/// </summary>
	private bool showScProject(objectT ot, int objectId, bool activateProject, cShowScObjectDetails detail)
	{
		savePendingChanges();
		try
		{
			if (!hasLicPanelScProject)
			{
				cDwMsg.info(rscMainMessages.fWarehouse_moduleNoLicense, "DW.speedCalc");
				return false;
			}
			if (ot != objectT._fWarehouse)
			{
				if (activateProject && !cActiveProject.ap.requestActivation(panelProject.projectId))
				{
					return false;
				}
				if (cActiveProject.ap.activeProjectId == -1)
				{
					return false;
				}
			}
		}
		catch (Exception ex)
		{
			cDwMsg.writeStackTrace("error preparing showScProject", ex);
		}
		try
		{
			showWindow(wait: true);
			SuspendLayout();
			if (displayPanelScProject())
			{
				if (ot != objectT._fWarehouse && objectId != -1)
				{
					_panelCalcProject.reposition(ot, objectId, detail);
				}
				return true;
			}
			return false;
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.speedCalc (" + rscMainMessages.fWarehouse_mmiSpeedCalcProjectClick1 + ")");
			return false;
		}
		finally
		{
			ResumeLayout();
		}
	}

	/// <summary>
	/// Maps numeric object types to speed calc targets. The pairs 1/9, 2/10, 3/11, 4/12 and 5/61
	/// open the speed calc panel on node, module, position, posAttribute or projectItem; 192 and
	/// 193 open calculation and calcProject. 16/32, 17/33 and 18/34 go to the calc project panel as
	/// entity, calcPos or margin. -1 opens that panel without positioning; other values log an
	/// error and return false. Example: (10, 42) calls showSpeedCalc with sIdOt(42, module) and
	/// returns true.
	/// </summary>
	private bool showScObject(int iObjectType, int objectId, cShowScObjectDetails detail)
	{
		if (InvokeRequired)
		{
			return (bool)Invoke(new cSwitchPanel.dlgShowObject(showScObject), iObjectType, objectId, detail);
		}
		savePendingChanges();
		if (!hasLicPanelSpeedCalc)
		{
			cDwMsg.info(rscMainMessages.fWarehouse_moduleNoLicense, "DW.speedCalc");
			return false;
		}
		objectT targetObjectType = objectT._fWarehouse;
		switch (iObjectType)
		{
		case -1:
			targetObjectType = objectT._fWarehouse;
			break;
		case 1:
		case 9:
			showSpeedCalc(new sIdOt(objectId, objectT.node), detail);
			return true;
		case 2:
		case 10:
			showSpeedCalc(new sIdOt(objectId, objectT.module), detail);
			return true;
		case 3:
		case 11:
			showSpeedCalc(new sIdOt(objectId, objectT.position), detail);
			return true;
		case 4:
		case 12:
			showSpeedCalc(new sIdOt(objectId, objectT.posAttribute), detail);
			return true;
		case 5:
		case 61:
			showSpeedCalc(new sIdOt(objectId, objectT.projectItem), detail);
			return true;
		case 16:
		case 32:
			targetObjectType = objectT.entity;
			break;
		case 17:
		case 33:
			targetObjectType = objectT.calcPos;
			break;
		case 18:
		case 34:
			targetObjectType = objectT.margin;
			break;
		// Type 19 carries a source object id. The calc project panel is opened first if it does
		// not exist yet, then the newest tCalcEntity row with that sourceObjectId supplies the
		// margin target. Example: objectId 7 with entities 110 and 120 both pointing to 7 resolves
		// to 120. No row or a failed lookup logs a line and returns false.
		case 19:
		{
			if (_panelCalcProject == null)
			{
				try
				{
					SuspendLayout();
					displayPanelScProject();
				}
				catch (Exception ex)
				{
					cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.speedCalc (" + rscMainMessages.fWarehouse_mmiSpeedCalcProjectClick1 + ")");
					return false;
				}
				finally
				{
					ResumeLayout();
				}
			}
			targetObjectType = objectT.margin;
			object calcEntityId = DBNull.Value;
			try
			{
				string sql = string.Format("SELECT TOP 1 id as result FROM tCalcEntity WHERE sourceObjectId = {0} ORDER BY id DESC", objectId);
				calcEntityId = dw.scDb.dLookupSQL(sql, DBNull.Value);
			}
			catch
			{
				calcEntityId = DBNull.Value;
			}
			if (calcEntityId == DBNull.Value)
			{
				cDwMsg.writeLine("tCalcEntity.sourceObjectId = {0} nicht verfügbar", objectId);
				return false;
			}
			objectId = (int)calcEntityId;
			break;
		}
		case 192:
			showSpeedCalc(new sIdOt(objectId, objectT.calculation), detail);
			return true;
		case 193:
			showSpeedCalc(new sIdOt(objectId, objectT.calcProject), detail);
			return true;
		default:
			cDwMsg.error("Objecttype {0} not implemented", iObjectType);
			return false;
		}
		// Calc project targets never activate a project from here, because activateProject is
		// false, so an active project must already be set.
		return showScProject(targetObjectType, objectId, activateProject: false, detail);
	}

	/// <summary>
	/// Only type 1 is handled, as a module guid; -1 is accepted and does nothing.
	/// </summary>
	private void showScObjectGuid(int iObjectType, Guid objectGuid)
	{
		if (InvokeRequired)
		{
			Invoke(new cSwitchPanel.dlgShowObjectGuid(showScObjectGuid), iObjectType, objectGuid);
			return;
		}
		savePendingChanges();
		if (!hasLicPanelSpeedCalc)
		{
			cDwMsg.info(rscMainMessages.fWarehouse_moduleNoLicense, "DW.speedCalc");
			return;
		}
		switch (iObjectType)
		{
		case -1:
			break;
		case 1:
			showSModuleByGuid(objectGuid);
			break;
		default:
			cDwMsg.error("Objecttype {0} not implemented", iObjectType);
			break;
		}
	}

	/// <summary>
	/// Both branches do the same work, the off-thread one inside a single Invoke. A null detail
	/// opens the order panel for projectId; otherwise detail.otProcessType picks order, purchase or
	/// purchase invoice, and any other type is ignored.
	/// </summary>
	private void showOrder(int projectId, cShowOrderDetails detail)
	{
		if (InvokeRequired)
		{
			Invoke((Action)delegate
			{
				savePendingChanges();
				if (detail == null)
				{
					showPanelOrder(projectId, null);
				}
				else
				{
					switch (detail.otProcessType)
					{
					case objectT.order:
						showPanelOrder(projectId, detail);
						break;
					case objectT.purchase:
						showPanelPurchase(projectId, detail);
						break;
					case objectT.purchaseInvoice:
						showPanelPurchaseInvoice(detail);
						break;
					}
				}
			});
		}
		else
		{
			savePendingChanges();
			if (detail == null)
			{
				showPanelOrder(projectId, null);
				return;
			}
			switch (detail.otProcessType)
			{
			case objectT.order:
				showPanelOrder(projectId, detail);
				break;
			case objectT.purchase:
				showPanelPurchase(projectId, detail);
				break;
			case objectT.purchaseInvoice:
				showPanelPurchaseInvoice(detail);
				break;
			}
		}
	}

	/// <summary>
	/// projectId -1 keeps the project already selected in panelProject; any other id replaces that
	/// selection before the order panel is filled with it. showPanelPurchase works the same.
	/// </summary>
	private void showPanelOrder(int projectId, cShowOrderDetails detail)
	{
		savePendingChanges();
		try
		{
			if (!hasLicPanelOrder)
			{
				cDwMsg.info(rscMainMessages.fWarehouse_moduleNoLicense, "DW.order");
				return;
			}
			showWindow(wait: true);
			if (projectId != -1)
			{
				panelProject.projectId = projectId;
			}
			SuspendLayout();
			displayPanelOrder();
			_panelOrder?.fill(panelProject.projectId, detail);
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.order");
		}
		finally
		{
			ResumeLayout();
		}
	}

	private void showPanelPurchase(int projectId, cShowOrderDetails detail)
	{
		savePendingChanges();
		try
		{
			if (!hasLicPanelPurchase)
			{
				cDwMsg.info(rscMainMessages.fWarehouse_moduleNoLicense, "DW.purchase");
				return;
			}
			showWindow(wait: true);
			if (projectId != -1)
			{
				panelProject.projectId = projectId;
			}
			SuspendLayout();
			displayPanelPurchase();
			_panelPurchase?.fill(panelProject.projectId, detail);
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.purchase");
		}
		finally
		{
			ResumeLayout();
		}
	}

	/// <summary>
	/// The purchase invoice panel is not tied to a project; it is filled from detail alone.
	/// </summary>
	private void showPanelPurchaseInvoice(cShowOrderDetails detail)
	{
		savePendingChanges();
		try
		{
			if (!dw.userRights().checkSiteLic(licenseT.dw_order_processing_purchaseInvoice))
			{
				cDwMsg.info(rscMainMessages.fWarehouse_moduleNoLicense, "DW.purchaseInvoice");
				return;
			}
			showWindow(wait: true);
			SuspendLayout();
			displayPanelPurchaseInvoice();
			_panelPurchaseInvoice?.fill(detail);
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.purchaseInvoice");
		}
		finally
		{
			ResumeLayout();
		}
	}

	private void showEvent(int eventId, cShowEventDetails detail)
	{
		if (InvokeRequired)
		{
			Invoke(new cSwitchPanel.dlgShowEvent(showEvent), eventId, detail);
			return;
		}
		savePendingChanges();
		try
		{
			if (!hasLicPanelEvent)
			{
				cDwMsg.info(rscMainMessages.fWarehouse_moduleNoLicense, "DW.event");
				return;
			}
			showWindow(wait: true);
			SuspendLayout();
			displayPanelEvent();
			// Event, building and contract navigate while layout is still suspended; the finally
			// block resumes it afterwards.
			_panelEvent.navigate(eventId, detail);
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.event");
		}
		finally
		{
			ResumeLayout();
		}
	}

	private void showBuilding(int buildId, cShowBuildingDetails detail)
	{
		if (InvokeRequired)
		{
			Invoke(new cSwitchPanel.dlgShowBuilding(showBuilding), buildId, detail);
			return;
		}
		savePendingChanges();
		try
		{
			if (!hasLicPanelBuilding)
			{
				cDwMsg.info(rscMainMessages.fWarehouse_moduleNoLicense, "DW.building");
				return;
			}
			showWindow(wait: true);
			SuspendLayout();
			displayPanelBuilding();
			_panelBuilding.navigate(buildId, detail);
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.building");
		}
		finally
		{
			ResumeLayout();
		}
	}

	private void showContract(int contractId, cShowContractDetails detail, cShowActivityDetails detailActivity)
	{
		if (InvokeRequired)
		{
			Invoke(new cSwitchPanel.dlgShowContract(showContract), contractId, detail, detailActivity);
			return;
		}
		savePendingChanges();
		try
		{
			if (!hasLicPanelContract)
			{
				cDwMsg.info(rscMainMessages.fWarehouse_moduleNoLicense, "DW.contract");
				return;
			}
			showWindow(wait: true);
			SuspendLayout();
			displayPanelContract();
			_panelContract.navigate(contractId, detail, detailActivity);
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.contract");
		}
		finally
		{
			ResumeLayout();
		}
	}

	private void showService(int serviceId, cShowServiceDetails detail, cShowActivityDetails detailActivity)
	{
		if (InvokeRequired)
		{
			Invoke(new cSwitchPanel.dlgShowService(showService), serviceId, detail, detailActivity);
			return;
		}
		savePendingChanges();
		try
		{
			if (!hasLicPanelService)
			{
				cDwMsg.info(rscMainMessages.fWarehouse_moduleNoLicense, "DW.service");
				return;
			}
			showWindow(wait: true);
			SuspendLayout();
			displayPanelService();
			ResumeLayout();
			_panelService.navigate(serviceId, detail, detailActivity);
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.service");
		}
		finally
		{
			ResumeLayout();
		}
	}

	private void showPM(sIdOt pmItem, cShowPMDetails detail)
	{
		if (InvokeRequired)
		{
			Invoke(new cSwitchPanel.dlgShowPM(showPM), pmItem, detail);
			return;
		}
		savePendingChanges();
		try
		{
			if (!hasLicPanelPM)
			{
				cDwMsg.info(rscMainMessages.fWarehouse_moduleNoLicense, "DW.processManual");
				return;
			}
			showWindow(wait: true);
			SuspendLayout();
			displayPanelPM();
			ResumeLayout();
			((IPanelPM)_panelPM).navigate(pmItem, detail);
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.processManual");
		}
		finally
		{
			ResumeLayout();
		}
	}

	/// <summary>
	/// The off-thread branch repeats the same steps inside an Invoke delegate; without the licence,
	/// both branches show the info message and open nothing.
	/// </summary>
	private void showManPower(int projectId, sIdOt mpItem, cShowManPowerDetails detail)
	{
		if (InvokeRequired)
		{
			Invoke((Action)delegate
			{
				savePendingChanges();
				try
				{
					if (!hasLicPanelManPower)
					{
						cDwMsg.info(rscMainMessages.fWarehouse_moduleNoLicense, "DW.manPower");
					}
					else
					{
						showWindow(wait: true);
						SuspendLayout();
						displayPanelManPower();
						ResumeLayout();
						((IPanelManPower)_panelManPower).navigate(projectId, mpItem, detail);
					}
				}
				catch (Exception ex)
				{
					cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.manPower");
				}
				finally
				{
					ResumeLayout();
				}
			});
		}
		else
		{
			savePendingChanges();
			try
			{
				if (!hasLicPanelManPower)
				{
					cDwMsg.info(rscMainMessages.fWarehouse_moduleNoLicense, "DW.manPower");
					return;
				}
				showWindow(wait: true);
				SuspendLayout();
				displayPanelManPower();
				ResumeLayout();
				((IPanelManPower)_panelManPower).navigate(projectId, mpItem, detail);
			}
			catch (Exception ex)
			{
				cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.manPower");
			}
			finally
			{
				ResumeLayout();
			}
		}
	}

	/// <summary>
	/// Opens the address panel through showAddressManager and selects the company and person. With
	/// details, a note other than -1 is shown, with the first argument true when personId is -1. A
	/// search form from createSearchForm, or failing that createSearchPlugIn, is then opened in the
	/// address tree.
	/// </summary>
	private void showAddress(int companyId, int personId, cShowAddressDetails detail)
	{
		if (InvokeRequired)
		{
			Invoke(new cSwitchPanel.dlgShowAddress(showAddress), companyId, personId, detail);
		}
		else
		{
			if (!showAddressManager())
			{
				return;
			}
			_panelAddress.selectCompany(companyId, personId);
			if (detail != null)
			{
				if (detail.noteId != -1)
				{
					_panelAddress.showNote(personId == -1, detail.noteId);
				}
				if (detail.createSearchForm != null)
				{
					_panelAddress.panelAddrTree.treeFolder.openSearchForm(detail.createSearchForm);
				}
				else if (detail.createSearchPlugIn != null)
				{
					_panelAddress.panelAddrTree.treeFolder.openSearchForm(detail.createSearchPlugIn);
				}
			}
		}
	}

	private void showAddressGuid(Guid companyGuid, Guid personGuid)
	{
		if (InvokeRequired)
		{
			Invoke(new cSwitchPanel.dlgShowAddressGuid(showAddressGuid), companyGuid, personGuid);
		}
		else if (showAddressManager())
		{
			_panelAddress.selectCompany(companyGuid, personGuid);
		}
	}

	public void showAddressGroup(int groupId)
	{
		if (InvokeRequired)
		{
			Invoke(new cSwitchPanel.dlgShowAddrGroup(showAddressGroup), groupId);
		}
		else if (showAddressManager())
		{
			_panelAddress.selectAddrGroup(groupId);
		}
	}

	/// <summary>
	/// Shared by the three address entry points. It saves pending edits and returns false without a
	/// message when the address licence is missing. Otherwise it shows the window and the address
	/// panel. Errors are reported and also return false, so callers skip selection.
	/// </summary>
	private bool showAddressManager()
	{
		savePendingChanges();
		try
		{
			if (!dw.userRights().hasLicPanelAddress)
			{
				return false;
			}
			showWindow(wait: true);
			displayPanelAddress();
			return true;
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.address");
			return false;
		}
	}

	/// <summary>
	/// A detail whose activateProjectId is not -1 requires that project to be activated, otherwise
	/// nothing happens. With showActivityPanel false the activity panel is navigated without
	/// switching to it; panelActivity() creates it if needed.
	/// </summary>
	private void showActivity(cShowActivityDetails detail)
	{
		if (InvokeRequired)
		{
			Invoke(new cSwitchPanel.dlgShowActivity(showActivity), detail);
			return;
		}
		savePendingChanges();
		try
		{
			if (!hasLicPanelActivity)
			{
				cDwMsg.info(rscMainMessages.fWarehouse_moduleNoLicense, "DW.activity");
				return;
			}
			showWindow(wait: true);
			if (detail.activateProjectId != -1 && !cActiveProject.ap.requestActivation(detail.activateProjectId))
			{
				return;
			}
			if (detail.showActivityPanel)
			{
				SuspendLayout();
				displayPanelActivity();
			}
			panelActivity().navigate(detail);
		}
		catch (Exception ex)
		{
			cDwMsg.error(rscMainMessages.fWarehouse_showModule, ex, "DW.activity");
		}
		finally
		{
			ResumeLayout();
		}
	}

	/// <summary>
	/// Acts only while the project detail panel is visible: true saves the project shown there,
	/// false reloads its view.
	/// </summary>
	private void savePanelProjectDetail(bool save)
	{
		if (InvokeRequired)
		{
			Invoke(new cSwitchPanel.dlgCallByBool(savePanelProjectDetail), save);
			return;
		}
		if (panelProject.panelProjectDetail.Visible)
		{
			if (save)
			{
				panelProject.panelProjectDetail.saveProject();
			}
			else
			{
				panelProject.panelProjectDetail.updateView();
			}
		}
	}

	/// <summary>
	/// Refreshes every visible module panel in the content area; hidden panels are left as they
	/// are.
	/// </summary>
	public void updateView()
	{
		foreach (System.Windows.Forms.Control c in toolStripContainer1.ContentPanel.Controls)
		{
			if (c.Visible && c is cDwPanel p)
			{
				p.updateView();
			}
		}
	}

	private void mmiWhProjectMain_Popup(object sender, EventArgs e)
	{
		Validate();
	}

	/// <summary>
	/// Attribute changes in the calc project panel refresh the project panel.
	/// </summary>
	private void panelCalcProject_AttributesChanged(object sender, EventArgs e)
	{
		panelProject.updateView();
	}

	/// <summary>
	/// On project activation, a visible calc project panel is passed back through
	/// displayPanelScProject, whose panelScProject step rebuilds it when reached with a mismatching
	/// project.
	/// </summary>
	private void panelCalcProject_ProjectActivated(object sender, projectEventArgs e)
	{
		if (_panelCalcProject != null && _panelCalcProject.Visible)
		{
			displayPanelScProject();
		}
	}

	private void menuItem10_Click(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Shows or hides the worker progress bar. A null msg hides the label, and any other text shows
	/// it; the tooltip goes to both. Off-thread calls are re-invoked on the UI thread through the
	/// registered cSwitchPanel.setWorkerInfo delegate, and exceptions are ignored.
	/// </summary>
	private void setWorkerInfo(bool visible, string msg = null, string toolTip = null)
	{
		if (InvokeRequired)
		{
			Invoke(cSwitchPanel.setWorkerInfo, visible, msg, toolTip);
			return;
		}
		try
		{
			statusBarWorkerThread.Visible = visible;
			if (msg == null)
			{
				lblWorkerThread.Visible = false;
			}
			else
			{
				lblWorkerThread.Text = msg;
				lblWorkerThread.Visible = true;
			}
			lblWorkerThread.ToolTipText = toolTip;
			statusBarWorkerThread.ToolTipText = toolTip;
		}
		catch
		{
		}
	}

	/// <summary>
	/// Saving means running Validate on the UI thread; from another thread the call is re-invoked
	/// there.
	/// </summary>
	void IFWarehouseBase.save()
	{
		if (InvokeRequired)
		{
			Invoke(new cSwitchPanel.dlgNoParam(((IFWarehouseBase)this).save));
		}
		else
		{
			Validate();
		}
	}

	/// <summary>
	/// Returns the panel behind a module's objectT, or null for unmapped types and panels not yet
	/// created. Some modules are reached through one representative type, for example report for
	/// service and node for speed calc.
	/// </summary>
	object IFWarehouseBase.getModulePanel(objectT otModule)
	{
		return otModule switch
		{
			objectT.project => panelProject, 
			objectT.product => _panelProduct, 
			objectT.address => _panelAddress, 
			objectT.activity => _panelActivity, 
			objectT.eventLog => _panelEvent, 
			objectT.building => _panelBuilding, 
			objectT.contract => _panelContract, 
			objectT.report => _panelService, 
			objectT.task_processManual => _panelPM, 
			objectT.order_docaddr => _panelOrder, 
			objectT.node => _panelSpeedCalc, 
			_ => null, 
		};
	}
}
