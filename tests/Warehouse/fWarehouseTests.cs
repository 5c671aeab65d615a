using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Belmeza.Main;
using Belmeza.Main.Portal;
using Belmeza.Project;
using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;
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

                    var fw = (fWarehouse)cSwitchPanel.ShowFWarehouse(portal, objectT._fWarehouse, null);
                    try
                    {
                        Assert.True(fw.Visible);
                        Assert.Same(fw, dw.fmWarehouse);
                        Assert.Same(portalOpener, cSwitchPanel.ShowFWarehouse);
                        Assert.Empty(cDwMsg.messages.Where(m => m.kind == MessageBoxIcon.Error));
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

                    string[] texts = cDwMsg.messages.Where(m => m.kind == MessageBoxIcon.Information).Select(m => m.text).ToArray();
                    Assert.Equal(3, texts.Length);
                    Assert.Contains("DW.project", texts[0]);
                    Assert.Contains("DW.activity", texts[1]);
                    Assert.Contains("DW.project", texts[2]);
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
    }
}
