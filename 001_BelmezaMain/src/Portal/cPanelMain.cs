/*
 * Builds the portal's main tabbed panel. The constructor checks the user's licenses and rights and
 * collects one holder per allowed tab, each with a group index, a page name, a caption, a create
 * callback and an optional delete callback, then hands them with seven group captions to the base
 * multi-tab control. When the base control calls a create callback, most of them find the project
 * panel on the left side of the enclosing fPortal form, seed the new page with its selected
 * project and subscribe the page to that panel's ProjectSelected event. The delete callback undoes
 * that subscription before the page unloads. getProjectIds and getProjectIdList are passed to
 * pages as delegates, so a page reads the current project selection each time it calls them
 * instead of keeping only what it got at creation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Belmeza.Activity;
using Belmeza.Calculation;
using Belmeza.Cost;
using Belmeza.Mail;
using Belmeza.OrderProcessing.Administration;
using Belmeza.OutlookTools;
using Belmeza.Service;
using Belmeza.TimeControl.PortalPanel;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;
using Belmeza.Utility.Reminder;
using Belmeza.Warehouse;

namespace Belmeza.Main.Portal
{
	/// <summary>
	/// Tab groups are numbered by the GROUP_ constants at the end of the class, from 0 to 6. These
	/// numbers line up by position with the caption array passed to addPages: group0 is at index 0
	/// and group6 is at index 6.
	/// </summary>
	internal class cPanelMain : cDwMultiTab
	{
		/// <summary>
		/// components is disposed only when disposing is true, which means an explicit Dispose call
		/// and not finalization. The base class always gets the call so it can release its own
		/// resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets the same text color on the three tab strips and on the control itself. Layout is
		/// suspended while the properties change, and ResumeLayout(false) ends the suspension
		/// without forcing an immediate layout pass.
		/// </summary>
		private void InitializeComponent()
		{
			base.SuspendLayout();
			this.tabTop.textColor = SystemColors.ControlDarkDark;
			this.tabBottom.textColor = SystemColors.ControlDarkDark;
			this.tabCenter.textColor = SystemColors.ControlDarkDark;
			base.Name = "cPanelMain";
			base.textColor = SystemColors.ControlDarkDark;
			base.ResumeLayout(false);
		}

		public cPanelMain()
		{
			this.InitializeComponent();
			// In the designer the control stays empty: no rights are read and no pages are added.
			if (base.designTime)
			{
				return;
			}
			// The rights object is read once and serves almost every check below. The building
			// check is the exception and goes through dw.checkLic directly.
			IUserRights uR = dw.userRights();
			// The holders reach addPages in the order of these Add calls. Each holder carries its
			// group index, page name, caption, create callback and delete callback.
			List<cDwMultiTab.cTabPageHolder> list = new List<cDwMultiTab.cTabPageHolder>();
			// This license value is written as a number cast to licenseT. The same value is
			// checked again further down for the project info tab.
			if (uR.checkLic((licenseT)34359738624L))
			{
				list.Add(new cDwMultiTab.cTabPageHolder(GROUP_PROJECT, "tb_panelProjectFiles", rscCaptions.cPanelMain_Tab1, new cDwMultiTab.dlgCreateContent(this.createProjectFilesTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
				list.Add(new cDwMultiTab.cTabPageHolder(GROUP_PROJECT, "tb_panelRecentFiles", rscCaptions.cPanelMain_Tab2, new cDwMultiTab.dlgCreateContent(this.createRecentFilesTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
			}
			// The appointment and attribute tabs are added only when the user holds the project
			// license.
			if (uR.checkLic(licenseT.cProject))
			{
				list.Add(new cDwMultiTab.cTabPageHolder(GROUP_PROJECT, "tb_panelProjectAppointmentView", rscCaptions.cPanelMain_Tab12, new cDwMultiTab.dlgCreateContent(this.createProjectAppointmentViewTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
				list.Add(new cDwMultiTab.cTabPageHolder(GROUP_PROJECT, "tb_panelProjectAttr", rscCaptions.cPanelMain_Tab3, new cDwMultiTab.dlgCreateContent(this.createProjectAttrTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
			}
			if (uR.checkLic((licenseT)34359738624L))
			{
				list.Add(new cDwMultiTab.cTabPageHolder(GROUP_PROJECT, "tb_panelProjectInfo", rscCaptions.cPanelMain_Tab4, new cDwMultiTab.dlgCreateContent(this.createProjectInfoTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
			}
			if (dw.checkLic(licenseT.cBuilding))
			{
				list.Add(new cDwMultiTab.cTabPageHolder(GROUP_PROJECT, "tb_panelActivityView", rscCaptions.cPanelMain_Tab10, new cDwMultiTab.dlgCreateContent(this.createActivityViewTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
			}
			// This tab needs both a license, given as a numeric licenseT value, and read access to
			// right 3003. If either check fails, the tab is left out.
			if (uR.checkLic((licenseT)270663680L) && uR.hasUserRight(3003, rightsT.read))
			{
				list.Add(new cDwMultiTab.cTabPageHolder(GROUP_PROJECT, "tb_panelActivityRessourceView", rscCaptions.cPanelMain_Tab11, new cDwMultiTab.dlgCreateContent(this.createActivityRessourceViewTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
			}
			// The reminder tab needs two things: the user must have a license at all (noLic
			// false), and the showReminderPortal setting must be on.
			if (!uR.noLic && dw.dwSetting.Bool(settingT.showReminderPortal))
			{
				list.Add(new cDwMultiTab.cTabPageHolder(GROUP_EXTRA, "tb_panelReminderPortal", rscCaptions.cPanelMain_Tab29, new cDwMultiTab.dlgCreateContent(this.createReminderTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
			}
			// These five tabs are added for every user, with no license or right check. The last
			// three pass null as the delete callback. Their create methods never subscribe to
			// ProjectSelected, so deleteTab has nothing to undo for them.
			list.Add(new cDwMultiTab.cTabPageHolder(GROUP_EXTRA, "tb_panelUserInfo", rscCaptions.cPanelMain_Tab6, new cDwMultiTab.dlgCreateContent(this.createUserInfoTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
			list.Add(new cDwMultiTab.cTabPageHolder(GROUP_COMMUNICATION, "tb_panelMail", rscCaptions.cPanelMain_Tab28, new cDwMultiTab.dlgCreateContent(this.createEmailTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
			list.Add(new cDwMultiTab.cTabPageHolder(GROUP_COMMUNICATION, "tb_panelMailbox", rscCaptions.cPanelMain_Tab7, new cDwMultiTab.dlgCreateContent(this.createNewMailTab), null));
			list.Add(new cDwMultiTab.cTabPageHolder(GROUP_COMMUNICATION, "tb_panelCalendar", rscCaptions.cPanelMain_Tab8, new cDwMultiTab.dlgCreateContent(this.createCalendarTab), null));
			list.Add(new cDwMultiTab.cTabPageHolder(GROUP_COMMUNICATION, "tb_panelTasks", rscCaptions.cPanelMain_Tab9, new cDwMultiTab.dlgCreateContent(this.createTasksTab), null));
			// The material-group tabs are gated by checkSiteLic, where most project tabs use
			// checkLic.
			if (uR.checkSiteLic(licenseT.cMaterial))
			{
				list.Add(new cDwMultiTab.cTabPageHolder(GROUP_MATERIAL, "tb_panelWhMaterial", rscCaptions.cPanelMain_Tab22, new cDwMultiTab.dlgCreateContent(this.createWhMaterialTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
				list.Add(new cDwMultiTab.cTabPageHolder(GROUP_MATERIAL, "tb_panelWhPackage", rscCaptions.cPanelMain_Tab34, new cDwMultiTab.dlgCreateContent(this.createWhPackageTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
			}
			if (uR.checkSiteLic(licenseT.cTransport))
			{
				list.Add(new cDwMultiTab.cTabPageHolder(GROUP_MATERIAL, "tb_panelWhTransport", rscCaptions.cPanelMain_Tab30, new cDwMultiTab.dlgCreateContent(this.createWhTransportTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
			}
			if (uR.checkSiteLic(licenseT.cWarehousePurchaseReceiptItem))
			{
				list.Add(new cDwMultiTab.cTabPageHolder(GROUP_MATERIAL, "tb_panelWhShop", rscCaptions.cPanelMain_Tab26, new cDwMultiTab.dlgCreateContent(this.createWhShopTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
			}
			// The facility package tab needs both a user license for material and a site license
			// for service activity.
			if (uR.checkLic(licenseT.cMaterial) && uR.checkSiteLic(licenseT.cServiceActivity))
			{
				list.Add(new cDwMultiTab.cTabPageHolder(GROUP_MATERIAL, "tb_panelFacPackageOverview", rscCaptions.cPanelMain_Tab32, new cDwMultiTab.dlgCreateContent(this.createFacPackageTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
			}
			if (uR.checkLic(licenseT.cContract))
			{
				list.Add(new cDwMultiTab.cTabPageHolder(GROUP_CONTRACT, "tb_panelContractActivityView", rscCaptions.cPanelMain_Tab13, new cDwMultiTab.dlgCreateContent(this.createContractActivityViewTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
			}
			if (uR.checkLic(licenseT.cServiceActivity))
			{
				list.Add(new cDwMultiTab.cTabPageHolder(GROUP_SERVICE, "tb_panelServiceActivityView", rscCaptions.cPanelMain_Tab16, new cDwMultiTab.dlgCreateContent(this.createServiceActivityViewTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
			}
			// The helpdesk tab depends on the site license, while the service view and production
			// tabs around it depend on the user license. Its delete callback is null because
			// createServiceHelpdeskTab does not subscribe to project selection.
			if (uR.checkSiteLic(licenseT.cServiceActivity))
			{
				list.Add(new cDwMultiTab.cTabPageHolder(GROUP_SERVICE, "tb_panelServiceHelpdesk", rscCaptions.cPanelMain_Tab17, new cDwMultiTab.dlgCreateContent(this.createServiceHelpdeskTab), null));
			}
			if (uR.checkLic(licenseT.cServiceActivity))
			{
				list.Add(new cDwMultiTab.cTabPageHolder(GROUP_SERVICE, "tb_panelProduction", rscCaptions.cPanelMain_Tab31, new cDwMultiTab.dlgCreateContent(this.createProductionTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
				list.Add(new cDwMultiTab.cTabPageHolder(GROUP_SERVICE, "tb_panelFacMatOverview", rscCaptions.cPanelMain_Tab33, new cDwMultiTab.dlgCreateContent(this.createFacMatTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
			}
			if (uR.checkLic(licenseT.cTimeControl))
			{
				// Group -1 matches none of the GROUP_ constants and no index of the caption array.
				list.Add(new cDwMultiTab.cTabPageHolder(-1, "tb_panelWorkTimeOnline", rscCaptions.cPanelMain_Tab15, new cDwMultiTab.dlgCreateContent(this.createWorkTimeOnlineTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
			}
			if (uR.checkSiteLic(licenseT.cPurchase))
			{
				list.Add(new cDwMultiTab.cTabPageHolder(GROUP_ORDER, "tb_panelOrder", rscCaptions.cPanelMain_Tab18, new cDwMultiTab.dlgCreateContent(this.createOrderTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
			}
			if (uR.checkSiteLic(licenseT.cPurchaseWorkflow))
			{
				list.Add(new cDwMultiTab.cTabPageHolder(GROUP_ORDER, "tb_panelPurchase", rscCaptions.cPanelMain_Tab20, new cDwMultiTab.dlgCreateContent(this.createPurchaseTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
				list.Add(new cDwMultiTab.cTabPageHolder(GROUP_ORDER, "tb_panelPurchaseInvoice", rscCaptions.cPanelMain_Tab19, new cDwMultiTab.dlgCreateContent(this.createPurchaseInvoiceTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
				list.Add(new cDwMultiTab.cTabPageHolder(GROUP_ORDER, "tb_panelCreatePurchasePosition", rscCaptions.cPanelMain_Tab23, new cDwMultiTab.dlgCreateContent(this.createCreatePurchasePositionTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
			}
			if (uR.checkSiteLic(licenseT.cPMSystem))
			{
				list.Add(new cDwMultiTab.cTabPageHolder(GROUP_EXTRA, "tb_panelPM", rscCaptions.cPanelMain_Tab21, new cDwMultiTab.dlgCreateContent(this.createPMTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
			}
			// The current-user tab is gated only by read access to right 4006, not by any license.
			if (uR.hasUserRight(4006, rightsT.read))
			{
				list.Add(new cDwMultiTab.cTabPageHolder(GROUP_EXTRA, "tb_panelCurrentUser", rscCaptions.cPanelMain_Tab24, new cDwMultiTab.dlgCreateContent(this.createCurrentUserTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
			}
			// The news and program start tabs are always added. restoreSettings may later bring
			// the news tab forward or hide it.
			list.Add(new cDwMultiTab.cTabPageHolder(GROUP_EXTRA, "tb_panelBelvaLiaNews", rscCaptions.cPanelMain_Tab27, new cDwMultiTab.dlgCreateContent(this.createDwNewsTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
			list.Add(new cDwMultiTab.cTabPageHolder(GROUP_EXTRA, "tb_panelProgramStart", rscCaptions.cPanelMain_Tab14, new cDwMultiTab.dlgCreateContent(this.createProgramStartTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
			if (uR.checkSiteLic(licenseT.cCommonInfoSurcharge))
			{
				list.Add(new cDwMultiTab.cTabPageHolder(-1, "tb_panelContactList", rscCaptions.cPanelMain_Tab25, new cDwMultiTab.dlgCreateContent(this.createContactListTab), new cDwMultiTab.dlgDeleteContent(this.deleteTab)));
			}
			// The caption at index i names the group whose GROUP_ constant is i. Adding a group
			// therefore means adding both a constant and a caption at the matching position.
			base.addPages(list, new string[]
			{
				rscCaptions.cPanelMain_group0,
				rscCaptions.cPanelMain_group1,
				rscCaptions.cPanelMain_group2,
				rscCaptions.cPanelMain_group3,
				rscCaptions.cPanelMain_group4,
				rscCaptions.cPanelMain_group5,
				rscCaptions.cPanelMain_group6
			});
		}

		/// <summary>
		/// The as-cast returns null both when showPage returns null and when the page shown is not
		/// a cPanelCenterBase. Callers must handle null.
		/// </summary>
		internal cPanelCenterBase showTab(string pageName)
		{
			return base.showPage(pageName) as cPanelCenterBase;
		}

		/// <summary>
		/// Runs after the base load so that the top strip's font is in place. The center and bottom
		/// strips and the pages of all three strips then share that one font.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			Font font = this.tabTop.Font;
			this.tabCenter.Font = this.tabTop.Font;
			this.tabBottom.Font = this.tabTop.Font;
			this.tabTop.pageFont = font;
			this.tabCenter.pageFont = font;
			this.tabBottom.pageFont = font;
		}

		public override void formClosing()
		{
			// Base closing logic (saving the tab layout) runs only when a start module is set.
			if (dw.startModule != dw.startModuleT.none)
			{
				base.formClosing();
			}
		}

		public void init()
		{
		}

		/// <summary>
		/// The base settings are restored first. The news check then runs, so its result overrides
		/// the restored state of the news tab.
		/// </summary>
		public override void restoreSettings()
		{
			base.restoreSettings();
			bool hideNews;
			// start returns the news text and sets hideNews through the out parameter.
			string news = Belmeza.Main.Help.cBelvaLiaNews.start(out hideNews);
			// When there is news, the news page is brought forward and loaded, and hideNews is
			// ignored. The ?. skips loadNews if showPage returns null or a page of another type.
			if (!string.IsNullOrEmpty(news))
			{
				(this.showPage("tb_panelBelvaLiaNews") as Belmeza.Main.Help.cPanelBelvaLiaNews)?.loadNews(news);
				return;
			}
			// When there is no news text and hideNews is true, the tab is hidden. When there is no
			// news and hideNews is false, the tab keeps whatever state base.restoreSettings gave
			// it.
			if (hideNews)
			{
				base.hidePage("tb_panelBelvaLiaNews");
			}
		}

		/// <summary>
		/// This shows the pattern most project tabs follow. The property is read once into a local,
		/// because each read walks FindForm again. The page starts at the selected project, or at
		/// -1 when the left project panel is absent; -1 is the same value getProjectIds treats as
		/// no selection.
		/// </summary>
		private cPanelCenterBase createProjectFilesTab(string name)
		{
			cPortalPanelProject panelProjectInstance = this.panelProjectInstance;
			cPanelProjectFiles panel = new cPanelProjectFiles((panelProjectInstance != null) ? panelProjectInstance.selectedProjectId : -1, new cSwitchPanel.dlgGetProjectIds(this.getProjectIds))
			{
				Name = "panelProjectFiles"
			};
			if (panelProjectInstance != null)
			{
				// The project panel's event now holds a reference to the page. deleteTab removes
				// the handler when the tab is deleted; without that removal the project panel
				// would keep calling a page that is gone.
				panelProjectInstance.ProjectSelected += panel.ProjectSelected;
			}
			return panel;
		}

		/// <summary>
		/// Same pattern as the project files tab, but without a project-id delegate. The page only
		/// gets the starting project id and later selection events.
		/// </summary>
		private cPanelCenterBase createRecentFilesTab(string name)
		{
			cPortalPanelProject panelProjectInstance = this.panelProjectInstance;
			cPanelRecentFiles panel = new cPanelRecentFiles((panelProjectInstance != null) ? panelProjectInstance.selectedProjectId : -1)
			{
				Name = "panelRecentFiles"
			};
			if (panelProjectInstance != null)
			{
				panelProjectInstance.ProjectSelected += panel.ProjectSelected;
			}
			return panel;
		}

		/// <summary>
		/// The program start page has no project link, so nothing is subscribed here.
		/// </summary>
		private cPanelCenterBase createProgramStartTab(string name)
		{
			return new cPanelProgramStart
			{
				Name = "panelProgramStart"
			};
		}

		private cPanelCenterBase createProjectAttrTab(string name)
		{
			cPortalPanelProject panelProjectInstance = this.panelProjectInstance;
			cPanelProjectAttr panel = new cPanelProjectAttr((panelProjectInstance != null) ? panelProjectInstance.selectedProjectId : -1)
			{
				Name = "panelProjectAttr"
			};
			if (panelProjectInstance != null)
			{
				panelProjectInstance.ProjectSelected += panel.ProjectSelected;
			}
			return panel;
		}

		private cPanelCenterBase createProjectInfoTab(string name)
		{
			cPortalPanelProject panelProjectInstance = this.panelProjectInstance;
			cPanelProjectInfo panel = new cPanelProjectInfo((panelProjectInstance != null) ? panelProjectInstance.selectedProjectId : -1)
			{
				Name = "panelProjectInfo"
			};
			if (panelProjectInstance != null)
			{
				panelProjectInstance.ProjectSelected += panel.ProjectSelected;
			}
			return panel;
		}

		/// <summary>
		/// Builds the project data page with the same seed-and-subscribe steps as the attribute and
		/// info tabs.
		/// </summary>
		private cPanelCenterBase createProjectDataTab(string name)
		{
			cPortalPanelProject panelProjectInstance = this.panelProjectInstance;
			cPanelProjectData panel = new cPanelProjectData((panelProjectInstance != null) ? panelProjectInstance.selectedProjectId : -1)
			{
				Name = "panelProjectData"
			};
			if (panelProjectInstance != null)
			{
				panelProjectInstance.ProjectSelected += panel.ProjectSelected;
			}
			return panel;
		}

		private cPanelCenterBase createCommonInfoTab(string name)
		{
			// The common info page is built with false; createUserInfoTab builds the same type
			// with true.
			return new cPanelCommonInfo(false)
			{
				Name = "panelCommonInfo"
			};
		}

		private cPanelCenterBase createUserInfoTab(string name)
		{
			return new cPanelCommonInfo(true)
			{
				Name = "panelUserInfo"
			};
		}

		/// <summary>
		/// The mailbox, calendar and tasks tabs all use cPanelMailbox and differ only in the view
		/// kind passed in. None of them subscribes to project selection.
		/// </summary>
		private cPanelCenterBase createNewMailTab(string name)
		{
			return new cPanelMailbox(cPanelMailView.viewT.OutlookInbox)
			{
				Name = "panelMailbox"
			};
		}

		/// <summary>
		/// The activity view gets a snapshot of the project id list at creation. It also gets
		/// getProjectIdList as a delegate so it can read a fresh list later.
		/// </summary>
		private cPanelCenterBase createActivityViewTab(string name)
		{
			cPortalPanelProject panelProjectInstance = this.panelProjectInstance;
			// Both constructor arguments fall back when there is no project panel: -1 for the
			// selected id and null for the list.
			cPanelActivityPortalView panel = new cPanelActivityPortalView((panelProjectInstance != null) ? panelProjectInstance.selectedProjectId : -1, (panelProjectInstance != null) ? panelProjectInstance.projectIdList : null)
			{
				Name = "panelActivityView",
				getProjectIdList = new cSwitchPanel.dlgGetString(this.getProjectIdList)
			};
			if (panelProjectInstance != null)
			{
				panelProjectInstance.ProjectSelected += panel.ProjectSelected;
			}
			return panel;
		}

		private cPanelCenterBase createContractActivityViewTab(string name)
		{
			cPortalPanelProject panelProjectInstance = this.panelProjectInstance;
			cPanelContractActivityPortalView panel = new cPanelContractActivityPortalView((panelProjectInstance != null) ? panelProjectInstance.selectedProjectId : -1, (panelProjectInstance != null) ? panelProjectInstance.projectIdList : null)
			{
				Name = "panelContractActivityView"
			};
			if (panelProjectInstance != null)
			{
				panelProjectInstance.ProjectSelected += panel.ProjectSelected;
			}
			return panel;
		}

		private cPanelCenterBase createServiceActivityViewTab(string name)
		{
			cPortalPanelProject panelProjectInstance = this.panelProjectInstance;
			cPanelServiceActivityPortalView panel = new cPanelServiceActivityPortalView((panelProjectInstance != null) ? panelProjectInstance.selectedProjectId : -1, (panelProjectInstance != null) ? panelProjectInstance.projectIdList : null)
			{
				Name = "panelServiceActivityView"
			};
			if (panelProjectInstance != null)
			{
				panelProjectInstance.ProjectSelected += panel.ProjectSelected;
			}
			return panel;
		}

		/// <summary>
		/// The production panel is built by the service module behind cServiceConnect.iService. It
		/// receives the getProjectIds delegate instead of a starting project id.
		/// </summary>
		private cPanelCenterBase createProductionTab(string name)
		{
			cPortalPanelProject panelProjectInstance = this.panelProjectInstance;
			cPanelCenterBase panel = cServiceConnect.iService.createPanelPortalProduction(new cSwitchPanel.dlgGetProjectIds(this.getProjectIds));
			panel.Name = "panelPortalProduction";
			if (panelProjectInstance != null)
			{
				panelProjectInstance.ProjectSelected += panel.ProjectSelected;
			}
			return panel;
		}

		private cPanelCenterBase createFacPackageTab(string name)
		{
			cPortalPanelProject panelProjectInstance = this.panelProjectInstance;
			cPanelCenterBase panel = cServiceConnect.iService.createPanelPortalFacPackage(new cSwitchPanel.dlgGetProjectIds(this.getProjectIds));
			panel.Name = "panelPortalFacPackage";
			if (panelProjectInstance != null)
			{
				panelProjectInstance.ProjectSelected += panel.ProjectSelected;
			}
			return panel;
		}

		private cPanelCenterBase createFacMatTab(string name)
		{
			cPortalPanelProject panelProjectInstance = this.panelProjectInstance;
			cPanelCenterBase panel = cServiceConnect.iService.createPanelPortalFacMat(new cSwitchPanel.dlgGetProjectIds(this.getProjectIds));
			panel.Name = "panelPortalFacMat";
			if (panelProjectInstance != null)
			{
				panelProjectInstance.ProjectSelected += panel.ProjectSelected;
			}
			return panel;
		}

		private cPanelCenterBase createServiceHelpdeskTab(string name)
		{
			return new cPanelServiceHelpDesk
			{
				Name = "panelServiceHelpdesk"
			};
		}

		private cPanelCenterBase createPMTab(string name)
		{
			return new cPanelPM
			{
				Name = "cPanelPM"
			};
		}

		/// <summary>
		/// The warehouse module behind cWarehouseConnect.iWarehouse builds this page; this class
		/// only names it and links it to project selection. The package and transport tabs below
		/// follow the same steps.
		/// </summary>
		private cPanelCenterBase createWhMaterialTab(string name)
		{
			cPortalPanelProject panelProjectInstance = this.panelProjectInstance;
			cPanelCenterBase panel = cWarehouseConnect.iWarehouse.createPanelPortalMaterial(new cSwitchPanel.dlgGetProjectIds(this.getProjectIds));
			panel.Name = "cPanelWhMaterial";
			if (panelProjectInstance != null)
			{
				panelProjectInstance.ProjectSelected += panel.ProjectSelected;
			}
			return panel;
		}

		private cPanelCenterBase createWhPackageTab(string name)
		{
			cPortalPanelProject panelProjectInstance = this.panelProjectInstance;
			cPanelCenterBase panel = cWarehouseConnect.iWarehouse.createPanelPortalPackage(new cSwitchPanel.dlgGetProjectIds(this.getProjectIds));
			panel.Name = "cPanelWhPackage";
			if (panelProjectInstance != null)
			{
				panelProjectInstance.ProjectSelected += panel.ProjectSelected;
			}
			return panel;
		}

		private cPanelCenterBase createWhTransportTab(string name)
		{
			cPortalPanelProject panelProjectInstance = this.panelProjectInstance;
			cPanelCenterBase panel = cWarehouseConnect.iWarehouse.createPanelPortalTransport(new cSwitchPanel.dlgGetProjectIds(this.getProjectIds));
			panel.Name = "cPanelWhTransport";
			if (panelProjectInstance != null)
			{
				panelProjectInstance.ProjectSelected += panel.ProjectSelected;
			}
			return panel;
		}

		/// <summary>
		/// The shop page is built locally and gets both project delegates: the id array and the id
		/// list string.
		/// </summary>
		private cPanelCenterBase createWhShopTab(string name)
		{
			cPortalPanelProject panelProjectInstance = this.panelProjectInstance;
			cPanelWhShop panel = new cPanelWhShop(new cSwitchPanel.dlgGetProjectIds(this.getProjectIds), new cSwitchPanel.dlgGetString(this.getProjectIdList))
			{
				Name = "cPanelWhShop"
			};
			if (panelProjectInstance != null)
			{
				panelProjectInstance.ProjectSelected += panel.ProjectSelected;
			}
			return panel;
		}

		/// <summary>
		/// The activity module builds the resource view. It receives both the starting project id
		/// and the getProjectIds delegate.
		/// </summary>
		private cPanelCenterBase createActivityRessourceViewTab(string name)
		{
			cPortalPanelProject panelProjectInstance = this.panelProjectInstance;
			cPanelCenterBase panel = cActivityConnect.iActivity.createPanelActivityRessourceView((panelProjectInstance != null) ? panelProjectInstance.selectedProjectId : -1, new cSwitchPanel.dlgGetProjectIds(this.getProjectIds));
			panel.Name = "panelActivityRessourceView";
			if (panelProjectInstance != null)
			{
				panelProjectInstance.ProjectSelected += panel.ProjectSelected;
			}
			return panel;
		}

		private cPanelCenterBase createProjectAppointmentViewTab(string name)
		{
			cPortalPanelProject panelProjectInstance = this.panelProjectInstance;
			cPanelProjectAppointmentPortalView panel = new cPanelProjectAppointmentPortalView((panelProjectInstance != null) ? panelProjectInstance.selectedProjectId : -1, (panelProjectInstance != null) ? panelProjectInstance.projectIdList : null)
			{
				Name = "panelProjectAppointmentView"
			};
			if (panelProjectInstance != null)
			{
				panelProjectInstance.ProjectSelected += panel.ProjectSelected;
			}
			return panel;
		}

		private cPanelCenterBase createCalendarTab(string name)
		{
			return new cPanelMailbox(cPanelMailView.viewT.OutlookCalendar)
			{
				Name = "panelCalendar"
			};
		}

		private cPanelCenterBase createTasksTab(string name)
		{
			return new cPanelMailbox(cPanelMailView.viewT.OutlookTasks)
			{
				Name = "panelTasks"
			};
		}

		/// <summary>
		/// The cost module builds the work time page. It gets the projectIds array directly instead
		/// of through a delegate, so it holds the ids as they stand at creation.
		/// </summary>
		private cPanelCenterBase createWorkTimeOnlineTab(string name)
		{
			cPortalPanelProject panelProjectInstance = this.panelProjectInstance;
			cPanelCenterBase panel = cCostConnect.iCost.createPanelPortalWorkTimeOnline((panelProjectInstance != null) ? panelProjectInstance.selectedProjectId : -1, (panelProjectInstance != null) ? panelProjectInstance.projectIds : null);
			if (panelProjectInstance != null)
			{
				panelProjectInstance.ProjectSelected += panel.ProjectSelected;
			}
			return panel;
		}

		/// <summary>
		/// When the order module reports not ok, no page is built and null is returned.
		/// </summary>
		private cPanelCenterBase createOrderTab(string name)
		{
			if (!cOrderConnect.iOrder.ok)
			{
				return null;
			}
			cPortalPanelProject panelProjectInstance = this.panelProjectInstance;
			cPanelCenterBase panel = cOrderConnect.iOrder.createOrderViewPanel(new cSwitchPanel.dlgGetProjectIds(this.getProjectIds));
			// The module may also return null. Naming and subscription happen only for a real
			// panel.
			if (panel != null)
			{
				panel.Name = "panelOrder";
				if (panelProjectInstance != null)
				{
					panelProjectInstance.ProjectSelected += panel.ProjectSelected;
				}
			}
			return panel;
		}

		private cPanelCenterBase createPurchaseTab(string name)
		{
			if (!cOrderConnect.iOrder.ok)
			{
				return null;
			}
			cPortalPanelProject panelProjectInstance = this.panelProjectInstance;
			cPanelCenterBase panel = cOrderConnect.iOrder.createPurchaseViewPanel(new cSwitchPanel.dlgGetProjectIds(this.getProjectIds));
			if (panel != null)
			{
				panel.Name = "panelPurchase";
				if (panelProjectInstance != null)
				{
					panelProjectInstance.ProjectSelected += panel.ProjectSelected;
				}
			}
			return panel;
		}

		private cPanelCenterBase createPurchaseInvoiceTab(string name)
		{
			if (!cOrderConnect.iOrder.ok)
			{
				return null;
			}
			cPortalPanelProject panelProjectInstance = this.panelProjectInstance;
			cPanelCenterBase panel = cOrderConnect.iOrder.createPurchaseInvoiceViewPanel(new cSwitchPanel.dlgGetProjectIds(this.getProjectIds));
			if (panel != null)
			{
				panel.Name = "panelPurchaseInvoice";
				if (panelProjectInstance != null)
				{
					panelProjectInstance.ProjectSelected += panel.ProjectSelected;
				}
			}
			return panel;
		}

		/// <summary>
		/// Mail panels come from the mail module and may be null. In that case nothing is named or
		/// subscribed.
		/// </summary>
		private cPanelCenterBase createEmailTab(string name)
		{
			cPortalPanelProject panelProjectInstance = this.panelProjectInstance;
			cPanelCenterBase panel = cMailConnect.iMail.createMailViewPanel(new cSwitchPanel.dlgGetProjectIds(this.getProjectIds));
			if (panel != null)
			{
				panel.Name = "panelMailView";
				if (panelProjectInstance != null)
				{
					panelProjectInstance.ProjectSelected += panel.ProjectSelected;
				}
			}
			return panel;
		}

		private cPanelCenterBase createCreatePurchasePositionTab(string name)
		{
			return new cPanelCreatePurchasePosition
			{
				Name = "panelCreatePurchasePosition"
			};
		}

		private cPanelCenterBase createCurrentUserTab(string name)
		{
			return new cPanelCurrentUser
			{
				Name = "cPanelCurrentUser"
			};
		}

		private cPanelCenterBase createContactListTab(string name)
		{
			return new cPanelContactList
			{
				Name = "panelContactList"
			};
		}

		/// <summary>
		/// The page name set here is panelBelvaLiaNews, while the holder's page name, which
		/// restoreSettings uses, is tb_panelBelvaLiaNews.
		/// </summary>
		private cPanelCenterBase createDwNewsTab(string name)
		{
			return new Belmeza.Main.Help.cPanelBelvaLiaNews
			{
				Name = "panelBelvaLiaNews"
			};
		}

		private cPanelCenterBase createReminderTab(string name)
		{
			return new cPanelReminderPortal
			{
				Name = "panelReminder"
			};
		}

		/// <summary>
		/// The delete callback for every tab that subscribed to ProjectSelected. The handler is
		/// removed before beforeUnload, so no selection event reaches a page that is unloading.
		/// </summary>
		private void deleteTab(cDwPanel panel)
		{
			cPortalPanelProject panelProjectInstance = this.panelProjectInstance;
			// The hard cast assumes that every page passed here came from one of the create
			// methods above, all of which return cPanelCenterBase.
			cPanelCenterBase centerPanel = (cPanelCenterBase)panel;
			if (panelProjectInstance != null)
			{
				panelProjectInstance.ProjectSelected -= centerPanel.ProjectSelected;
			}
			centerPanel.beforeUnload();
		}

		/// <summary>
		/// FindForm must return the fPortal that hosts this panel. The result is the empty string
		/// when the left panel, its project panel or the project id list is null.
		/// </summary>
		private string getProjectIdList()
		{
			return (((fPortal)base.FindForm()).panelLeft?.panelProject)?.projectIdList ?? "";
		}

		/// <summary>
		/// Reads the selection at call time. If the project panel is missing, the result is an
		/// empty array. If selectedOnly is false, the result is the panel's projectIds as they
		/// stand. If selectedOnly is true, the result is a one-element array with the selected id:
		/// for example, 42 gives [42], while -1 gives an empty array.
		/// </summary>
		private int[] getProjectIds(bool selectedOnly)
		{
			cPortalPanelProject panelProject = ((fPortal)base.FindForm()).panelLeft?.panelProject;
			if (panelProject == null)
			{
				return new int[0];
			}
			if (!selectedOnly)
			{
				return panelProject.projectIds;
			}
			if (panelProject.selectedProjectId != -1)
			{
				return new int[]
				{
					panelProject.selectedProjectId
				};
			}
			return new int[0];
		}

		/// <summary>
		/// This property has no cache. Each read calls FindForm and walks to the left project
		/// panel, which is why the create methods copy it into a local once.
		/// </summary>
		private cPortalPanelProject panelProjectInstance
		{
			get
			{
				return ((fPortal)base.FindForm()).panelLeft?.panelProject;
			}
		}

		/// <summary>
		/// Disposed in Dispose when it is not null.
		/// </summary>
		private Container components;

		/// <summary>
		/// The group indices used by the holders built in the constructor. Each one is also a
		/// position in the caption array passed to addPages.
		/// </summary>
		private const int GROUP_PROJECT = 0;

		private const int GROUP_MATERIAL = 1;

		private const int GROUP_ORDER = 2;

		private const int GROUP_CONTRACT = 3;

		private const int GROUP_SERVICE = 4;

		private const int GROUP_COMMUNICATION = 5;

		private const int GROUP_EXTRA = 6;
	}
}
