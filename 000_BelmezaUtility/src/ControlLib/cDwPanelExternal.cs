using System;
using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>
  /// Base of the panels one module hands to another (a host shows them without knowing their type):
  /// init, fill with an owner id, requery, clear, and the Unload event raised once when the panel's
  /// form closes or the panel is disposed, so the panel can save its settings.
  /// </summary>
  public partial class cDwPanelExternal : cDwPanel {
    #region *** Fields ***
    private int _id = -1;
    private Form _form;
    private bool _unloaded;
    #endregion

    #region *** Events ***
    /// <summary>Raised once when the panel's form closes or the panel is disposed.</summary>
    public event EventHandler Unload;
    #endregion

    #region *** Construction ***
    public cDwPanelExternal() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.Name = "cDwPanelExternal";
      this.ResumeLayout(false);
    }
    #endregion

    #region *** Properties ***
    /// <summary>True while the panel is filled for no owner.</summary>
    public virtual bool isEmpty => _id < 0;
    #endregion

    #region *** Virtual members ***
    /// <summary>Prepares the panel; derived panels read their arguments.</summary>
    public virtual void init(params object[] o) {
      _initialized = true;
    }

    /// <summary>Fills the panel for an owner id.</summary>
    public virtual void fill(int id) {
      _id = id;
      requery();
    }

    /// <summary>Empties the panel.</summary>
    public virtual void clear() {
      _id = -1;
      requery();
    }

    /// <summary>Reads the data of the current owner again.</summary>
    public virtual void requery() {
      updateView();
    }
    #endregion

    #region *** Unload ***
    protected virtual void OnUnload(EventArgs e) {
      Unload?.Invoke(this, e);
    }

    private void raiseUnload() {
      if(_unloaded) {
        return;
      }
      _unloaded = true;
      OnUnload(EventArgs.Empty);
    }

    protected override void OnParentChanged(EventArgs e) {
      base.OnParentChanged(e);
      hookForm();
    }

    protected override void OnHandleCreated(EventArgs e) {
      base.OnHandleCreated(e);
      hookForm();
    }

    /// <summary>Follows the form the panel sits on, to raise Unload when it closes.</summary>
    private void hookForm() {
      Form form = FindForm();
      if(form == _form) {
        return;
      }
      if(_form != null) {
        _form.FormClosed -= form_FormClosed;
      }
      _form = form;
      if(_form != null) {
        _form.FormClosed += form_FormClosed;
      }
    }

    private void form_FormClosed(object sender, FormClosedEventArgs e) {
      raiseUnload();
    }

    protected override void Dispose(bool disposing) {
      if(disposing) {
        raiseUnload();
        if(_form != null) {
          _form.FormClosed -= form_FormClosed;
          _form = null;
        }
      }
      base.Dispose(disposing);
    }
    #endregion
  }
}
