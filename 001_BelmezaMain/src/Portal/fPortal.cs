/*
 * Main portal window with a work area of left, center and right panels divided by splitters, plus
 * a logo panel. The constructor creates the shared project data set and starts the splash before
 * it builds the controls. In the main product mode it also links project selection on the left to
 * the contact panel on the right. OnLoad then lays the window out by start module: the main
 * product restores splitter positions, while warehouse and production keep only one inserted
 * panel. Closing closes the other open forms first, and one warehouse dialog is cached in a static
 * field until it closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Belmeza.Utility;
using Belmeza.Utility.Basics;
using Belmeza.Utility.ControlLib;
using Belmeza.Utility.Reminder;

namespace Belmeza.Main.Portal {
  public class fPortal : fDwForm, Project.IFPortal {
    private cPanelLogo    panelLogo;
    private cDwPanel      panelWork;
    private cDwSplitter   splitterMain;
    private cDwSplitter   splitterLeft;
    private cDwSplitter   splitterRight;
    private cPanelRight   panelRight;
    private cPanelCenter  panelCenter;
    /// <summary>
    /// May be set to null in OnLoad, so every later use checks it or uses the ?. operator.
    /// </summary>
    internal  cPanelLeft  panelLeft;

    private IContainer components = null;
    /// <summary>
    /// Static, so each constructor call outside design time replaces the data set for all
    /// instances.
    /// </summary>
    internal static cPortalProjectDs portalProjectDs;

    protected override void Dispose(bool disposing) {
      if(disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Windows Form-Designer generierter Code

    ///<summary>
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    ///</summary>
    private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fPortal));
            this.panelWork = new Belmeza.Utility.ControlLib.cDwPanel();
            this.panelCenter = new Belmeza.Main.Portal.cPanelCenter();
            this.splitterRight = new Belmeza.Utility.ControlLib.cDwSplitter();
            this.panelRight = new Belmeza.Main.Portal.cPanelRight();
            this.splitterLeft = new Belmeza.Utility.ControlLib.cDwSplitter();
            this.panelLeft = new Belmeza.Main.Portal.cPanelLeft();
            this.splitterMain = new Belmeza.Utility.ControlLib.cDwSplitter();
            this.panelLogo = new Belmeza.Main.Portal.cPanelLogo();
            this.panelWork.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelWork
            // 
            this.panelWork.Controls.Add(this.panelCenter);
            this.panelWork.Controls.Add(this.splitterRight);
            this.panelWork.Controls.Add(this.panelRight);
            this.panelWork.Controls.Add(this.splitterLeft);
            this.panelWork.Controls.Add(this.panelLeft);
            resources.ApplyResources(this.panelWork, "panelWork");
            this.panelWork.Name = "panelWork";
            // 
            // panelCenter
            // 
            resources.ApplyResources(this.panelCenter, "panelCenter");
            this.panelCenter.Name = "panelCenter";
            // 
            // splitterRight
            // 
            resources.ApplyResources(this.splitterRight, "splitterRight");
            this.splitterRight.Name = "splitterRight";
            this.splitterRight.TabStop = false;
            // 
            // panelRight
            // 
            resources.ApplyResources(this.panelRight, "panelRight");
            this.panelRight.Name = "panelRight";
            // 
            // splitterLeft
            // 
            resources.ApplyResources(this.splitterLeft, "splitterLeft");
            this.splitterLeft.Name = "splitterLeft";
            this.splitterLeft.TabStop = false;
            // 
            // panelLeft
            // 
            resources.ApplyResources(this.panelLeft, "panelLeft");
            this.panelLeft.Name = "panelLeft";
            // 
            // splitterMain
            // 
            resources.ApplyResources(this.splitterMain, "splitterMain");
            this.splitterMain.Name = "splitterMain";
            this.splitterMain.TabStop = false;
            // 
            // panelLogo
            // 
            this.panelLogo.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.panelLogo, "panelLogo");
            this.panelLogo.Name = "panelLogo";
            // 
            // fPortal
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelWork);
            this.Controls.Add(this.splitterMain);
            this.Controls.Add(this.panelLogo);
            this.minimumClientSize = new System.Drawing.Size(764, 501);
            this.Name = "fPortal";
            this.saveFormPosition = true;
            this.panelWork.ResumeLayout(false);
            this.ResumeLayout(false);

    }
    #endregion

    //----
    //  Vorgaben
    //----

    #region *** Vorgaben ***
    public fPortal() {

      // At design time neither the data set nor the splash is created.
      if(LicenseManager.UsageMode != LicenseUsageMode.Designtime) {
        portalProjectDs = new cPortalProjectDs(dw.whDb);
        cSplash2.startSplash(-1, 5, 3, Color.DarkGray);
      }

      InitializeComponent();

      // Registered once the controls exist; released again in OnClosing.
      cSwitchPanel.setMainThreadControl(this);

      // Only the main product initialises the panels. In the other modes OnLoad disposes the left
      // and center panels without init.
      if(dw.startModule == dw.startModuleT.mainProduct) {
        panelLeft.panelProject.ProjectSelected += new cPortalPanelProject.ProjectSelectedEventHandler(panelRight.panelContact.ProjectSelected);
        panelLeft.panelProject.init();
        panelRight.init();
        panelCenter.init();
      }

      // For a connection named "Test" the title ends in " [Test]".
      if(dw.connectionName != null) {
        Text += " [" + dw.connectionName + "]";
      }
    }

    protected override void OnLoad(EventArgs e) {
      base.OnLoad(e);

      // Without a database none of the layout setup below runs; the splash is closed all the same.
      if(dw.whDb == null) {
        cSplash2.stopSplash();
        return;
      }

      SuspendLayout();

      switch(dw.startModule) {
        case dw.startModuleT.mainProduct:
          splitterRight.restoreSettings(this, "_right");
          splitterLeft.restoreSettings(this, "_left");
          panelCenter.panelMain.restoreSettings();

          cSwitchPanel.ShowFWarehouse = showFWarehouse;
          // Without this license the program panel moves into the center and the left side is
          // removed.
          if(!dw.userRights().checkSiteLic(licenseT.optionPortalPanelleft)) {
            removePanelLeft();
          }
          break;

        case dw.startModuleT.warehouse:
          prepareSinglePanelMode();
          createPanelWhShop();
          break;

        case dw.startModuleT.production:
          prepareSinglePanelMode();
          createPanelProduction();
          break;
      }

      ResumeLayout();
      cSplash2.stopSplash();

      // The right panel's top height is copied to the left and center panels when they still
      // exist. Either can be null after single-panel mode or removePanelLeft.
      int topHeight = panelRight.setTopHeight();
      if(panelLeft != null) {
        panelLeft.topHeight = topHeight;
      }
      if(panelCenter != null) {
        panelCenter.topHeight = topHeight;
      }

      // Drops the left and center panels. It also replaces ShowFWarehouse with a delegate that
      // throws, so any request for the warehouse dialog in these modes fails.
      void prepareSinglePanelMode() {
        panelLeft?.Dispose();
        panelLeft = null;
        panelCenter?.Dispose();
        panelCenter = null;
        splitterLeft?.Dispose();
        splitterLeft = null;

        // Bei der Anzeige der Shop Produkte ist das Dialog Fenster nicht vonnöten.
        cSwitchPanel.ShowFWarehouse = (sourceCtrl, ot, afterOpenDialog) => throw cDwMsg.dwException("Hauptdialog nicht verfügbar");
      }
    }

    private void removePanelLeft() {
      // The program panel is detached before panelLeft is disposed; disposing a control disposes
      // its child controls too.
      var panelProgram = panelLeft.removePanelProgram();
      panelCenter.addPanelProgram(panelProgram);

      panelLeft?.Dispose();
      panelLeft = null;
      splitterLeft?.Dispose();
      splitterLeft = null;
    }

    private void createPanelWhShop() {
      // On a missing license an error is shown and no panel is inserted, so the work area stays
      // empty.
      if(!dw.userRights().checkSiteLic(licenseT.optionWebShop)) {
        cDwMsg.error("No valid license for Shop");
        return;
      }
      var panel = new cPanelWhShop() {Padding = new Padding(4)};
      panelWork.insertControl(0, panel);
    }

    private void createPanelProduction() {
      if(!dw.userRights().checkSiteLic(licenseT.optionProduction)) {
        cDwMsg.error("No valid license for production");
        return;
      }
      var panel = Service.cServiceConnect.iService.createPanelPortalProduction(null);
      panel.Name = "panelPortalProduction";
      panel.Padding = new Padding(4);
      panelWork.insertControl(0, panel);
    }

    protected override void OnActivated(EventArgs e) {
      if(panelLeft != null) {
        // The delegate reads selectedProjectId on each call, which gives -1 once the left panel is
        // gone. Without a left panel the previously assigned delegate stays in place.
        cSwitchPanel.GetSelectedProjectId = () => selectedProjectId;
      }
      base.OnActivated(e);
    }

    protected override void OnClosing(CancelEventArgs e) {
      // First pass: any other modal form is brought forward and cancels the close. Any form that
      // fails Validate also cancels. No form is closed until every form passes.
      var forms = new List<Form>();
      foreach(Form f in Application.OpenForms) {
        if(!f.Equals(this)) {
          if(f.Modal) {
            cAPI.windowOnTop(f, false);
            e.Cancel = true;
            return;
          }
          if(!(f.IsDisposed || f.Disposing)) {
            if(!f.Validate()) {
              e.Cancel = true;
              return;
            }
            forms.Add(f);
          }
        }
      }

      // Closes in reverse order of collection. fUndock windows use closeApplication. Exceptions
      // are logged, so one failing form does not stop the rest.
      for(int i = forms.Count - 1; i >= 0; i--) {
        Form f = forms[i];
        if(!(f.IsDisposed || f.Disposing)) {
          try {
            if(f is fUndock) {
              ((fUndock)f).closeApplication();
            } else {
              f.Close();
            }
          } catch(Exception ex) {
            cDwMsg.writeLine("winShutdown: Error closing form {0}, type = {1}, title = {2}", ex, f.Name, f.GetType().Name, f.Text);
          }
        }
      }
      cSwitchPanel.releaseMainThreadControl();
      base.OnClosing(e);
      // splitterLeft may be null after removePanelLeft or single-panel mode, hence the check.
      splitterRight.saveSettings();
      if(splitterLeft != null) {
        splitterLeft.saveSettings();
      }
    }
    #endregion

    //----
    //  Eigenschaften
    //----

    #region *** Eigenschaften ***

    internal int selectedProjectId => panelLeft?.selectedProjectId ?? -1;

    protected override void OnShown(EventArgs e) {
      base.OnShown(e);
      cReminder.showReminderForm();  
    }

    //----
    //  Schnittstelle IFPortal
    //---- 
    #region *** Schnittstelle IFPortal ***

    cPanelCenterBase Project.IFPortal.showTab(string pageName) {
      showWindow(true);
      windowOnTop(false);

      Focus();

      // Returns null when the center panel was removed.
      return panelCenter?.showTab(pageName);
    }

    bool Project.IFPortal.showProject(int projectId) {
      showWindow(true);
      windowOnTop(false);

      Focus();

      if(panelLeft != null) {
        panelLeft.panelProject.selectedProjectId = projectId;
        // Reads the value back to report whether the selection took. Returns false when no left
        // panel exists.
        return panelLeft.panelProject.selectedProjectId == projectId;
      }
      return false;
    }
    #endregion

    #endregion

    //----
    //  Methoden
    //----

    #region *** Methoden ***

    internal void suspendRedraw() {
      panelCenter?.suspendRedraw();
    }

    internal void resumeRedraw() {
      panelCenter?.resumeRedraw(true, true);
    }

    #region Form fWarehouse

    /// <summary>
    /// Showing the dialog of the warehouse.
    /// Dialog is cached in class global way.
    /// </summary>
    /// <param name="ot">dedicated application</param>
    /// <param name="afterOpenDialog">action running after the dialog was opened. </param>
    /// <returns>The opened dialog</returns>
    public Project.IFWarehouse showFWarehouse(Control sourceCtrl, objectT ot = objectT.fw, Action afterOpenDialog = null) {

      // Redraw is suspended only when extra work follows the show. Example: ot = objectT.fw with a
      // null action gives false, so nothing is suspended.
      var suspendContentRedraw = afterOpenDialog != null || ot != objectT.fw;

      // Invoke runs the work on the UI thread and blocks until it finishes, so _fmWarehouse is set
      // before it is returned.
      if(InvokeRequired) {
        Invoke(new Action(() => showFWarehouseImpl()));
      } else {
        showFWarehouseImpl(); 
      }

      return _fmWarehouse;

      void showFWarehouseImpl() {
        // The first call creates and caches the dialog. The Closing handler clears the cache, so
        // the next call builds a new one.
        if(_fmWarehouse == null) {
          _fmWarehouse = new fWarehouse(this);
          _fmWarehouse.Closing += new CancelEventHandler(_fmWarehouse_Closing);

          try {
            // With the compressed-panel setting the portal hides itself when the dialog first
            // opens.
            if(dw.dwSetting.Bool(settingT.portalPanelLeftKomprimiert)) { 
              showWindow(false);
            }
            if(suspendContentRedraw) {
              _fmWarehouse.suspendRedrawContentPermanent(true);
            }
            _fmWarehouse.Show();
            if(ot != objectT.fw) {
              _fmWarehouse.displayApplication(ot);
            }
            afterOpenDialog?.Invoke();
          } finally {
            if(suspendContentRedraw) {
              _fmWarehouse.suspendRedrawContentPermanent(false);
            }
          }
        } else {
          // Errors from FindForm are swallowed. A null openingWin counts as non-modal and not the
          // portal.
          Form openingWin = null;
          try {
            openingWin = sourceCtrl?.FindForm(); 
          } catch { }
          bool isModal = openingWin?.Modal ?? false;
          // From the portal with the compressed setting, the portal hides and the dialog shows.
          // Otherwise the dialog is raised unless the caller is the dialog itself or is modal.
          if(dw.dwSetting.Bool(settingT.portalPanelLeftKomprimiert) && openingWin is fPortal) {
            showWindow(false);
            _fmWarehouse.showWindow(true);
          } else if(!(openingWin is fWarehouse) && !isModal) {
            _fmWarehouse.windowOnTop(false);
          }
          if(!isModal) {
            _fmWarehouse.Focus();
          }
          try {
            if(suspendContentRedraw) {
              _fmWarehouse.suspendRedrawContentPermanent(true);
            }
            if(ot != objectT.fw) {
              _fmWarehouse.displayApplication(ot);
            }
            afterOpenDialog?.Invoke();
          } finally {
            if(suspendContentRedraw) {
              _fmWarehouse.suspendRedrawContentPermanent(false);
            }
          }
        }
      }
    }

    /// <summary>
    /// Static, so every fPortal instance shares one dialog.
    /// </summary>
    private static fWarehouse _fmWarehouse;
    private static void _fmWarehouse_Closing(object sender, CancelEventArgs e) {
      _fmWarehouse = null;
    }
    #endregion

    #endregion

    internal void addProjectToPortal(int projectId) {
      // Does nothing when the left panel was removed.
      panelLeft?.panelProject.addProjectToPortal(projectId, newFlag:int.MinValue);
    }
  }
}
