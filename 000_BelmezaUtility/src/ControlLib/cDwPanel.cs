using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>
  /// Base panel of the program (a UserControl): life-cycle hooks (formClosing, updateView), the
  /// object it handles, and helpers for placing and finding controls.
  /// </summary>
  public partial class cDwPanel : UserControl, IDwControl, IDwContainerControl {
    #region *** Nested types ***
    /// <summary>Parameter of updateView overloads of module panels.</summary>
    public partial class cUpdateViewParam {
    }
    #endregion

    #region *** Fields ***
    /// <summary>Set once the panel's init has run.</summary>
    protected bool _initialized;
    private bool _stateVisible = true;
    private bool _panelDefaultVisible = true;
    #endregion

    #region *** Construction ***
    public cDwPanel() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.Name = "cDwPanel";
      this.ResumeLayout(false);
    }
    #endregion

    #region *** Properties ***
    /// <summary>True while the panel is built by a designer.</summary>
    public bool designTime => LicenseManager.UsageMode == LicenseUsageMode.Designtime || (Site != null && Site.DesignMode);

    /// <summary>True once the panel's init has run.</summary>
    public bool initialized => _initialized;

    /// <summary>The visible state set on the panel itself, whether or not its parent is shown.</summary>
    public bool isStateVisible => _stateVisible;

    /// <summary>Read-only state of the panel (the stored state; see readOnly).</summary>
    public bool ReadOnly { get; set; }

    /// <summary>Read-only state of the panel; panels that pass it on to their controls override it.</summary>
    public virtual bool readOnly {
      get { return ReadOnly; }
      set { ReadOnly = value; }
    }

    /// <summary>Whether the panel's default (detail) area is shown when it opens.</summary>
    public bool panelDefaultVisible {
      get { return _panelDefaultVisible; }
      set { _panelDefaultVisible = value; }
    }
    #endregion

    #region *** Virtual members ***
    /// <summary>
    /// Tells whether the panel shows an object and puts it into objectHandled; the base asks its child panels.
    /// </summary>
    public virtual bool objectHandledByControl(cDwForm.cObjectHandled objectHandled) {
      foreach(Control c in Controls) {
        if(c is cDwPanel p && p.Visible && p.objectHandledByControl(objectHandled)) {
          return true;
        }
      }
      return false;
    }

    /// <summary>Called when the form closes: the base passes it on to the panels inside.</summary>
    public virtual void formClosing() {
      foreach(Control c in Controls) {
        callFormClosing(c);
      }
    }

    /// <summary>Reloads the shown data: the base passes it on to the visible panels inside.</summary>
    public virtual void updateView() {
      foreach(Control c in Controls) {
        if(c is cDwPanel p && p.isStateVisible) {
          p.updateView();
        }
      }
    }

    /// <summary>Reloads the shown data with a parameter; the base reloads all.</summary>
    public virtual void updateView(cUpdateViewParam param) {
      updateView();
    }
    #endregion

    #region *** Methods ***
    /// <summary>Adds ctrl at the given child index (z-order; docking is done from the highest index down).</summary>
    public void insertControl(int index, Control ctrl) {
      Controls.Add(ctrl);
      Controls.SetChildIndex(ctrl, index);
    }

    /// <summary>Adds newCtrl to the parent of refCtrl, next to it (before = at refCtrl's child index).</summary>
    public void insertControl(Control newCtrl, Control refCtrl, bool before) {
      insertBeside(newCtrl, refCtrl, before);
    }

    public void suspendRedraw() {
      cAPI.suspendRedraw(this);
    }

    public void resumeRedraw(bool invalidate, bool invalidateChildren) {
      cAPI.resumeRedraw(this, invalidate, invalidateChildren);
    }

    /// <summary>Removes and disposes all child controls.</summary>
    public void clearAndDisposeControls() {
      while(Controls.Count > 0) {
        Control c = Controls[Controls.Count - 1];
        Controls.Remove(c);
        c.Dispose();
      }
    }

    /// <summary>The nearest parent of exactly that type, or null.</summary>
    public Control findControl(Type type) {
      for(Control c = Parent; c != null; c = c.Parent) {
        if(c.GetType() == type) {
          return c;
        }
      }
      return null;
    }

    /// <summary>The nearest parent of that type or a type derived from it, or null.</summary>
    public Control findDerivedControl(Type type) {
      for(Control c = Parent; c != null; c = c.Parent) {
        if(type.IsInstanceOfType(c)) {
          return c;
        }
      }
      return null;
    }

    /// <summary>Calls action for every cDwDataGrid inside the panel.</summary>
    public void informDataGrid(Action<cDwDataGrid> action) {
      forEachGrid(this, action);
    }

    private static void forEachGrid(Control parent, Action<cDwDataGrid> action) {
      foreach(Control c in parent.Controls) {
        if(c is cDwDataGrid g) {
          action(g);
        }
        forEachGrid(c, action);
      }
    }
    #endregion

    #region *** Shared helpers ***
    /// <summary>Adds newCtrl to refCtrl's parent next to refCtrl.</summary>
    internal static void insertBeside(Control newCtrl, Control refCtrl, bool before) {
      Control parent = refCtrl.Parent;
      int index = parent.Controls.GetChildIndex(refCtrl);
      parent.Controls.Add(newCtrl);
      parent.Controls.SetChildIndex(newCtrl, before ? index : index + 1);
    }

    /// <summary>Calls formClosing on ctrl when it is a cDwPanel, else on the cDwPanels inside it.</summary>
    internal static void callFormClosing(Control ctrl) {
      if(ctrl is cDwPanel p) {
        p.formClosing();
        return;
      }
      foreach(Control c in ctrl.Controls) {
        callFormClosing(c);
      }
    }
    #endregion

    #region *** Overrides ***
    protected override void SetVisibleCore(bool value) {
      _stateVisible = value;
      base.SetVisibleCore(value);
    }
    #endregion
  }
}
