using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Belmeza.Activity;
using Belmeza.Address;
using Belmeza.Building;
using Belmeza.Calculation;
using Belmeza.Contract;
using Belmeza.Event;
using Belmeza.Main;
using Belmeza.Main.Portal;
using Belmeza.ManPower;
using Belmeza.OrderProcessing.Administration;
using Belmeza.PM;
using Belmeza.Project;
using Belmeza.Service;
using Belmeza.SpeedCalc;
using Belmeza.StandIn;
using Belmeza.Utility;
using Belmeza.Utility.Attributes;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;
using Belmeza.Warehouse;
using Xunit;

namespace Belmeza.Tests.Warehouse
{
    /// <summary>
    /// The main window as the portal opens it (issue 3) and its record jumps and module switch
    /// (issue 7). The licence server refuses every licence, so licensed jobs are tried behind the
    /// check.
    /// </summary>
    [Collection("db")]
    public class fWarehouseTests
    {
        #region Helpers

        private static T field<T>(fWarehouse fw, string name)
        {
            return (T)typeof(fWarehouse).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fw);
        }

        private static object call(fWarehouse fw, string name, params object[] args)
        {
            return typeof(fWarehouse).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fw, args);
        }

        /// <summary>The main window as the portal makes it: new fWarehouse(portal), Show.</summary>
        private static fWarehouse open(fDwForm portal)
        {
            var fw = new fWarehouse(portal);
            fw.Show();
            Application.DoEvents();
            return fw;
        }

        /// <summary>
        /// Behind the licence check of a panel factory (panelXxx()): puts the module's panel into
        /// the field and the content area, with its menu, as the factory does after the check.
        /// </summary>
        private static Control behindCheck(fWarehouse fw, string panelField, object panel)
        {
            var ctrl = (Control)panel;
            ctrl.Dock = DockStyle.Fill;
            ctrl.Visible = false;
            typeof(fWarehouse).GetField(panelField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(fw, panel);
            fw.insertControl(ctrl, field<cPanelProject>(fw, "panelProject"), true);
            MethodInfo initMenu = panel.GetType().GetMethod("initMenu");
            if (initMenu != null && panelField != "_panelOrder" && panelField != "_panelPurchase")
            {
                var index = (Func<string, int>)Delegate.CreateDelegate(typeof(Func<string, int>), fw, typeof(fWarehouse).GetMethod("mainMenuIndex", BindingFlags.NonPublic | BindingFlags.Instance));
                initMenu.Invoke(panel, new object[] { index, null });
            }
            return ctrl;
        }

        /// <summary>A panel that counts the views it was asked to update and the validations of its text box.</summary>
        private class cCountingPanel : cDwPanel
        {
            public int updates;
            public int validations;
            public readonly TextBox txt = new TextBox();

            public cCountingPanel()
            {
                Controls.Add(txt);
                txt.Validated += (s, e) => validations++;
            }

            public override void updateView()
            {
                updates++;
            }
        }

        #endregion Helpers

        public fWarehouseTests(cDbFixture db)
        {
            cSwitchPanel.ShowFWarehouse = null;
            cDwMsg.messages.Clear();
        }

        [Fact]
        public void opens_with_its_layout_as_the_main_window_and_registers_the_record_jumps()
        {
            using (var portal = new fDwForm())
            {
                fWarehouse fw = open(portal);
                try
                {
                    Assert.Same(fw, dw.fmWarehouse);
                    Assert.NotNull(cSwitchPanel.ShowProject);
                    Assert.NotNull(cSwitchPanel.ShowActivity);
                    Assert.NotNull(cSwitchPanel.ShowAddress);
                    Assert.NotNull(cSwitchPanel.setWorkerInfo);
                    Assert.Equal(DockStyle.Fill, field<ToolStripContainer>(fw, "toolStripContainer1").Dock);
                    Assert.Equal("Main window", fw.Text);
                    Assert.Equal(dw.userNameLong(), field<ToolStripStatusLabel>(fw, "lblUser").Text);
                    // no licence: no module is opened and no module entry is offered
                    Assert.False(field<cPanelProject>(fw, "panelProject").Visible);
                    Assert.False(field<cDwToolStripMenuItem>(fw, "mmiProject").Visible);
                    Assert.Empty(cDwMsg.messages.Where(m => m.kind == MessageBoxIcon.Error));
                }
                finally
                {
                    fw.Close();
                }
                Assert.Null(dw.fmWarehouse);
                Assert.Null(cSwitchPanel.ShowProject);
                Assert.Null(cSwitchPanel.ShowFWarehouse);
            }
        }

        [Fact]
        public void the_portal_opens_the_main_window_through_the_opener_it_registered()
        {
            dw.startModuleT startModule = dw.startModule;
            dw.startModule = dw.startModuleT.mainProduct;
            try
            {
                using (var portal = new fPortal())
                {
                    portal.Show();
                    Application.DoEvents();
                    cSwitchPanel.dlgShowFWarehouse portalOpener = cSwitchPanel.ShowFWarehouse;
                    Assert.Same(portal, portalOpener.Target);

                    var fw = (fWarehouse)cSwitchPanel.ShowFWarehouse(portal, objectT.fw, null);
                    try
                    {
                        Assert.True(fw.Visible);
                        Assert.Same(fw, dw.fmWarehouse);
                        Assert.Same(portalOpener, cSwitchPanel.ShowFWarehouse);
                        Assert.Empty(cDwMsg.messages.Where(m => m.kind == MessageBoxIcon.Error));

                        // after its "Portal" button a second open from the portal shows the same window again
                        field<cDwToolStripButton>(fw, "tbbPortal").PerformClick();
                        Assert.False(fw.Visible);
                        Assert.Same(fw, cSwitchPanel.ShowFWarehouse(portal, objectT.fw, null));
                        Assert.True(fw.Visible);
                    }
                    finally
                    {
                        fw.Close();
                    }
                    Assert.Same(portalOpener, cSwitchPanel.ShowFWarehouse);
                    portal.Close();
                }
            }
            finally
            {
                dw.startModule = startModule;
            }
        }

        [Fact]
        public void the_portals_own_opener_stays_registered_after_the_main_window_closed()
        {
            using (var portal = new fDwForm())
            {
                cSwitchPanel.dlgShowFWarehouse portalOpener = (sourceCtrl, ot, afterOpenDialog) => dw.fmWarehouse;
                cSwitchPanel.ShowFWarehouse = portalOpener;
                fWarehouse fw = open(portal);
                Assert.Same(portalOpener, cSwitchPanel.ShowFWarehouse);
                fw.Close();
                Assert.Same(portalOpener, cSwitchPanel.ShowFWarehouse);
            }
        }

        [Fact]
        public void a_record_jump_without_licence_tells_which_module_is_not_licensed()
        {
            using (var portal = new fDwForm())
            {
                fWarehouse fw = open(portal);
                try
                {
                    cSwitchPanel.ShowProject(42, null, null);
                    cSwitchPanel.ShowActivity(new cSwitchPanel.cShowActivityDetails(3, objectT.activity));
                    ((IFWarehouseBase)fw).showObject(fw, 5, objectT.project, null, null);
                    cSwitchPanel.ShowEvent(1);
                    cSwitchPanel.ShowBuilding(1);
                    cSwitchPanel.ShowContract(1, null, null);
                    cSwitchPanel.ShowService(1, null, null);
                    cSwitchPanel.ShowOrder(1, null);
                    cSwitchPanel.ShowOrder(1, new cSwitchPanel.cShowOrderDetails { otProcessType = objectT.purchase });
                    cSwitchPanel.ShowOrder(1, new cSwitchPanel.cShowOrderDetails { otProcessType = objectT.purchaseInvoice });
                    cSwitchPanel.ShowPM(new sIdOt(1, objectT.task_processManual), null);
                    cSwitchPanel.ShowManPower(1, sIdOt.Empty, null);
                    cSwitchPanel.ShowProduct(1, objectT.product, null);
                    cSwitchPanel.ShowWhProject(1, null);
                    cSwitchPanel.ShowSpeedCalc(new sIdOt(1, objectT.node), null);
                    Assert.False(cSwitchPanel.ShowScObject(1, 1, null));
                    cSwitchPanel.ShowScObjectGuid(1, Guid.NewGuid());
                    // the address jumps refuse without a message
                    cSwitchPanel.ShowAddress(1);
                    cSwitchPanel.ShowAddressGuid(Guid.NewGuid(), Guid.Empty);
                    cSwitchPanel.ShowAddrGroup(1);

                    string[] texts = cDwMsg.messages.Where(m => m.kind == MessageBoxIcon.Information).Select(m => m.text).ToArray();
                    string[] modules = { "DW.project", "DW.activity", "DW.project", "DW.event", "DW.building", "DW.contract", "DW.service", "DW.order", "DW.purchase", "DW.purchaseInvoice",
                                         "DW.processManual", "DW.manPower", "DW.warehouse", "DW.warehouse, DW.load", "DW.speedCalc", "DW.speedCalc", "DW.speedCalc" };
                    Assert.Equal(modules.Length, cDwMsg.messages.Count);
                    for (int i = 0; i < modules.Length; i++) Assert.Equal(string.Format(rscMainMessages.fWarehouse_moduleNoLicense, modules[i]), texts[i]);
                    Assert.False(field<cPanelProject>(fw, "panelProject").Visible);
                }
                finally
                {
                    fw.Close();
                }
            }
        }

        [Fact]
        public void the_opener_shows_the_module_of_the_record_type_and_runs_the_callers_action()
        {
            using (var portal = new fDwForm())
            {
                fWarehouse fw = open(portal);
                try
                {
                    bool afterOpen = false;
                    IFWarehouseBase shown = cSwitchPanel.ShowFWarehouse(portal, objectT.project, () => afterOpen = true);

                    Assert.Same(fw, shown);
                    Assert.True(afterOpen);
                    var panelProject = field<cPanelProject>(fw, "panelProject");
                    Assert.True(panelProject.Visible);
                    Assert.True(panelProject.initialized);
                    Assert.Same(panelProject, ((IFWarehouseBase)fw).getModulePanel(objectT.project));
                    Assert.True(field<cDwToolStripButton>(fw, "tbbProject").Checked);
                    Assert.Equal("Project", field<ToolStripStatusLabel>(fw, "lblApplication").Text);

                    // behind the licence check of showProject: the project panel gets the record
                    panelProject.navigate(42, null);
                    Assert.Equal("projectId 42", panelProject.lastRecord);
                }
                finally
                {
                    fw.Close();
                }
            }
        }

        [Fact]
        public void large_icons_are_a_setting_of_the_user_and_switch_the_toolbar_images()
        {
            using (var portal = new fDwForm())
            {
                settingT.large_icons.Set(false);
                fWarehouse fw = open(portal);
                try
                {
                    var toolbar = field<cDwToolStrip>(fw, "tbarProject");
                    Assert.Equal(new Size(16, 16), toolbar.ImageList.ImageSize);
                    Assert.Equal(19, toolbar.ImageList.Images.Count);

                    call(fw, "mmiViewLargeIconsToggle_Click", fw, EventArgs.Empty);

                    Assert.True(settingT.large_icons.Bool());
                    Assert.Equal(new Size(32, 32), toolbar.ImageList.ImageSize);
                    Assert.Equal(19, toolbar.ImageList.Images.Count);
                }
                finally
                {
                    fw.Close();
                    settingT.large_icons.Set(false);
                }
            }
        }

        [Fact]
        public void the_portal_button_sits_in_its_own_toolbar_row_and_goes_back_to_the_portal()
        {
            using (var portal = new fDwForm())
            {
                portal.Show();
                fWarehouse fw = open(portal);
                try
                {
                    var top = field<ToolStripContainer>(fw, "toolStripContainer1").TopToolStripPanel;
                    var toolbar = field<cDwToolStrip>(fw, "tbarProject");
                    Assert.True(toolbar.Top >= field<MenuStrip>(fw, "mmMain").Bottom);
                    Assert.True(toolbar.Bottom <= top.Height);

                    field<cDwToolStripButton>(fw, "tbbPortal").PerformClick();
                    Application.DoEvents();

                    Assert.False(fw.Visible);
                    Assert.True(portal.Visible);
                }
                finally
                {
                    fw.Close();
                }
            }
        }

        [Fact]
        public void each_module_behind_its_check_shows_its_panel_marks_the_status_bar_and_brings_its_menu()
        {
            using (var portal = new fDwForm())
            {
                fWarehouse fw = open(portal);
                try
                {
                    var modules = new (string click, string field, Func<object> create, string menu)[]
                    {
                        ("mmiAddress_Click", "_panelAddress", () => new cPanelAddressDynamic(), "mmiAddressMain"),
                        ("mmiActivity_Click", "_panelActivity", () => new cPanelActivity(), "mmiActivityMain"),
                        ("mmiManPower_Click", "_panelManPower", () => cManPowerConnect.iManPower.createPanelManPower(), "mmiManPowerMain"),
                        ("mmiProduct_Click", "_panelProduct", () => cWarehouseConnect.iWarehouse.createPanelProduct(), "mmiProductMain"),
                        ("mmiWarehouse_Click", "_panelWhProject", () => cWarehouseConnect.iWarehouse.createPanelWhProject(), "mmiWarehouseMain"),
                        ("mmiOrder_Click", "_panelOrder", () => cOrderConnect.iOrder.createPanelOrderWrapper(fw, orderProcessT.order), null),
                        ("mmiPurchase_Click", "_panelPurchase", () => cOrderConnect.iOrder.createPanelOrderWrapper(fw, orderProcessT.purchase), null),
                        ("mmiPurchaseInvoice_Click", "_panelPurchaseInvoice", () => cOrderConnect.iOrder.createPanelPurchaseInvoiceWrapper(fw), null),
                        ("mmiTravelCost_Click", "_panelTravelCost", () => cOrderConnect.iOrder.createPanelTravelCostWrapper(fw), null),
                        ("mmiEvent_Click", "_panelEvent", () => new cPanelEventDynamic(), "mmiEventMain"),
                        ("mmiBuilding_Click", "_panelBuilding", () => new cPanelBuildingDynamic(), "mmiBuildingMain"),
                        ("mmiContract_Click", "_panelContract", () => new cPanelContractDynamic(), "mmiContractMain"),
                        ("mmiService_Click", "_panelService", () => cServiceConnect.iService.createPanelService(), "mmiServiceMain"),
                        ("mmiPM_Click", "_panelPM", () => cPMConnect.iPM.createPanelPM(), "mmiPMMain"),
                        ("mmiSpeedCalc_Click", "_panelSpeedCalc", () => new cPanelSpeedCalc(), "mmiSpeedCalcMain"),
                        ("mmiSpeedCalcProject_Click", "_panelCalcProject", () => new cPanelCalcProject(), "mmiCalcProjectMain"),
                        ("mmiProject_Click", "panelProject", null, "mmiProjectMain"),
                    };
                    var mmMain = field<MenuStrip>(fw, "mmMain");
                    foreach (var m in modules)
                    {
                        var panel = m.create == null ? field<cDwPanel>(fw, m.field) : (cDwPanel)behindCheck(fw, m.field, m.create());
                        call(fw, m.click, fw, EventArgs.Empty);
                        Application.DoEvents();

                        Assert.True(panel.Visible, m.field);
                        Assert.True(panel.initialized, m.field);
                        Assert.StartsWith(((IDwApplication)panel).applicationName, field<ToolStripStatusLabel>(fw, "lblApplication").Text);
                        Assert.Single(field<ToolStripContainer>(fw, "toolStripContainer1").ContentPanel.Controls.OfType<cDwPanel>().Where(p => p.Visible));
                        if (m.menu != null) Assert.True(mmMain.Items[m.menu].Visible, m.menu);
                    }
                    Assert.Empty(cDwMsg.messages);

                    // the tools of the File menu
                    call(fw, "mmiFutuPrice_Click", fw, EventArgs.Empty);
                    Assert.Equal("Price update", cStandIn.shownTools.Last());
                    call(fw, "mmiReminder_Click", fw, EventArgs.Empty);
                    Form reminder = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Reminder");
                    reminder.Close();
                }
                finally
                {
                    fw.Close();
                }
            }
        }

        [Fact]
        public void saving_commits_the_pending_edit_by_the_save_button_a_module_switch_and_closing()
        {
            using (var portal = new fDwForm())
            {
                fWarehouse fw = open(portal);
                var panel = new cCountingPanel();
                var panelProject = field<cPanelProject>(fw, "panelProject");
                panelProject.Controls.Add(panel);
                call(fw, "mmiProject_Click", fw, EventArgs.Empty);
                panel.txt.Text = "pending";
                int validations = panel.validations;
                Assert.NotNull(field<cDwToolStripButton>(fw, "cmdSave").Image);
                field<cDwToolStripButton>(fw, "cmdSave").PerformClick();
                Assert.True(panel.validations > validations);

                validations = panel.validations;
                behindCheck(fw, "_panelAddress", new cPanelAddressDynamic());
                call(fw, "mmiAddress_Click", fw, EventArgs.Empty);
                Assert.True(panel.validations > validations);

                validations = panel.validations;
                fw.Close();
                Assert.True(panel.validations > validations);
                Assert.Null(cSwitchPanel.setWorkerInfo);
                Assert.Empty(cDwMsg.messages);
            }
        }

        [Fact]
        public void the_view_menu_updates_the_shown_panel_offers_quick_view_by_right_4002_and_keeps_large_icons_over_a_restart()
        {
            using (var portal = new fDwForm())
            {
                settingT.large_icons.Set(false);
                dw.whDb.execute("DELETE FROM tUserRight WHERE rightId = 4002", null, System.Data.CommandType.Text);
                fWarehouse fw = open(portal);
                try
                {
                    var panel = new cCountingPanel();
                    field<cPanelProject>(fw, "panelProject").Controls.Add(panel);
                    call(fw, "mmiProject_Click", fw, EventArgs.Empty);
                    field<cDwToolStripMenuItem>(fw, "mmiViewUpdate").PerformClick();
                    Assert.Equal(1, panel.updates);

                    var viewMain = field<cDwToolStripMenuItem>(fw, "mmiViewMain");
                    var quickView = field<cDwToolStripMenuItem>(fw, "mmiViewQuickView");
                    call(fw, "mmiViewMain_Popup", viewMain, EventArgs.Empty);
                    Assert.False(quickView.Available);
                    cDbFixture.insert("INSERT INTO tUserRight (userName, rightId, rights) VALUES (?, 4002, ?)", dw.userName(), (int)rightsT.newEditable);
                    call(fw, "mmiViewMain_Popup", viewMain, EventArgs.Empty);
                    Assert.True(quickView.Available);
                    // the quick view's stand-in as Program.Main registers it
                    cStandInSelectors.register();
                    field<cDwToolStripMenuItem>(fw, "mmiViewQuickViewOn").PerformClick();
                    Assert.Single(Application.OpenForms.Cast<Form>(), f => f.Text == "Quick view" && f.Visible);
                    field<cDwToolStripMenuItem>(fw, "mmiViewQuickViewOff").PerformClick();
                    Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Text == "Quick view");

                    field<cDwToolStripMenuItem>(fw, "mmiViewLargeIconsToggle").PerformClick();
                    Application.DoEvents();
                    var toolbar = field<cDwToolStrip>(fw, "tbarProject");
                    Assert.True(toolbar.Height > 32 && toolbar.Bottom <= field<ToolStripContainer>(fw, "toolStripContainer1").TopToolStripPanel.Height);
                    int largeButtonWidth = field<cDwToolStripButton>(fw, "tbbPortal").Width;
                    fw.Close();

                    fw = open(portal);
                    Assert.True(field<cDwToolStripMenuItem>(fw, "mmiViewLargeIconsToggle").Checked || settingT.large_icons.Bool());
                    Assert.Equal(new Size(32, 32), field<cDwToolStrip>(fw, "tbarProject").ImageList.ImageSize);
                    Assert.Equal(largeButtonWidth, field<cDwToolStripButton>(fw, "tbbPortal").Width);
                }
                finally
                {
                    fw.Close();
                    cSwitchPanel.displayQuickView = null;
                    settingT.large_icons.Set(false);
                    dw.whDb.execute("DELETE FROM tUserRight WHERE rightId = 4002", null, System.Data.CommandType.Text);
                }
            }
        }

        [Fact]
        public void the_extras_menu_adds_the_settings_and_user_menus_and_starts_its_tools()
        {
            using (var portal = new fDwForm())
            {
                fWarehouse fw = open(portal);
                try
                {
                    var extra = field<cDwToolStripMenuItem>(fw, "mmiExtraMain");
                    call(fw, "mmiExtraMain_Popup", extra, EventArgs.Empty);
                    call(fw, "mmiExtraMain_Popup", extra, EventArgs.Empty);
                    Assert.Single(extra.DropDownItems.OfType<cSettingContextMenu>());
                    Assert.Single(extra.DropDownItems.OfType<cUserContextMenu>());

                    // attribute administration: enabled by the user's right, not by a fixed answer
                    call(fw, "mmiExtraAttribute_DropDownOpening", fw, EventArgs.Empty);
                    Assert.False(field<cDwToolStripMenuItem>(fw, "mmiExtraAttrType").Enabled);
                    int right = cDbFixture.insert("INSERT INTO tUserRight (userName, rightId, rights) VALUES (?, 1001, ?)", dw.userName(), (int)rightsT.edit);
                    call(fw, "mmiExtraAttribute_DropDownOpening", fw, EventArgs.Empty);
                    dw.whDb.execute("DELETE FROM tUserRight WHERE id = ?", cDbFixture.pars(right));
                    Assert.True(field<cDwToolStripMenuItem>(fw, "mmiExtraAttrType").Enabled);

                    // link lists: the common list only tells that it moved; cleanup only for "administrator"
                    call(fw, "mmiExtraLinkList_DropDownOpening", fw, EventArgs.Empty);
                    Assert.Equal(dw.userName().ToLower() == "administrator", field<cDwToolStripMenuItem>(fw, "mmiCleanupStore").Visible);
                    field<cDwToolStripMenuItem>(fw, "mmiExtraLinkListCommon").PerformClick();
                    Assert.Equal(rscMainMessages.fWarehouse_mmiExtraLinkListCommonMoved, cDwMsg.messages.Single().text);

                    int shown = cStandIn.shownTools.Count;
                    foreach (string item in new[] { "mmiExtraNewsAdmin", "mmiExtraLinkListUser", "mmiExtraCSVMultiImport", "mmiExtraImportPackage", "mmiExtraAttrType", "mmiExtraAttr", "mmiExtraAttrVar", "mmiExtraDwIndex", "mmiExtraDwCommonVariable" })
                    {
                        call(fw, item + "_Click", field<cDwToolStripMenuItem>(fw, item), EventArgs.Empty);
                    }
                    Assert.Equal(shown + 9, cStandIn.shownTools.Count);

                    // the attribute usage query (given SQL) runs on the database
                    var usage = new attributeUsageEventArgs(attributeUsageEventArgs.commandT.query, "{0}.id > 0", attributeUsageEventArgs.queryLevelT.attribute);
                    call(fw, "mmiExtraAttrType_prepareUsageQuery", fw, usage);
                    Assert.Equal("none", dw.whDb.dLookupSQL(usage.query, "none"));
                }
                finally
                {
                    fw.Close();
                }
            }
        }

        [Fact]
        public void worker_threads_set_the_status_bar_and_reach_the_main_thread_through_mainInvoke()
        {
            using (var portal = new fDwForm())
            {
                fWarehouse fw = open(portal);
                try
                {
                    // four threads call the main thread at once, as cTestInvoke does
                    int calls = 0, mainThread = System.Threading.Thread.CurrentThread.ManagedThreadId;
                    var count = new cSwitchPanel.dlgCallByString(s => { if (System.Threading.Thread.CurrentThread.ManagedThreadId == mainThread) calls++; });
                    Task workers = Task.WhenAll(Enumerable.Range(0, 4).Select(t => Task.Run(() =>
                    {
                        for (int i = 0; i < 25; i++) cSwitchPanel.mainInvoke(count, new object[] { "call " + i });
                        cSwitchPanel.setWorkerInfo(true, "loading", "worker");
                    })));
                    while (!workers.IsCompleted) Application.DoEvents();
                    workers.Wait();
                    Assert.Equal(100, calls);
                    Assert.True(field<ToolStripStatusLabel>(fw, "lblWorkerThread").Visible);
                    Assert.Equal("loading", field<ToolStripStatusLabel>(fw, "lblWorkerThread").Text);
                    cSwitchPanel.setWorkerInfo(false);
                    Assert.False(field<ToolStripStatusLabel>(fw, "lblWorkerThread").Visible);

                    var calc = (cPanelCalcProject)behindCheck(fw, "_panelCalcProject", new cPanelCalcProject());
                    Assert.Same(calc, fw.specialCallback(1));
                    Assert.Null(fw.specialCallback(2));

                    fw.suspendRedrawContentPermanent(true);
                    Assert.True(fw.UseWaitCursor);
                    fw.displayApplication(objectT.project);
                    fw.suspendRedrawContentPermanent(false);
                    Assert.False(fw.UseWaitCursor);
                    Assert.True(field<cPanelProject>(fw, "panelProject").Visible);
                }
                finally
                {
                    fw.Close();
                }
            }
        }
    }
}
