using System;

namespace Belmeza.Utility.ControlLib {
  /// <summary>
  /// Base of the pages of the portal's center area. When the page becomes visible the base calls
  /// init() once and refresh() while the page is dirty; a page that is not visible only marks
  /// itself dirty and refreshes when it is shown.
  /// </summary>
  public partial class cPanelCenterBase : cDwPanel {
    #region *** Nested types ***
    /// <summary>The project chosen in the portal's project list.</summary>
    public partial class ProjectSelectedArgs : EventArgs {
      public ProjectSelectedArgs(int projectId, int[] displayedProjectIds, bool isCommon) {
        this.projectId = projectId;
        this.displayedProjectIds = displayedProjectIds;
        this.isCommon = isCommon;
      }

      /// <summary>The chosen project (-1: none).</summary>
      public int projectId { get; }
      /// <summary>All projects the list shows.</summary>
      public int[] displayedProjectIds { get; }
      /// <summary>True when the common (not user specific) project view is chosen.</summary>
      public bool isCommon { get; }
    }
    #endregion

    #region *** Fields ***
    /// <summary>Set when the shown data must be read again.</summary>
    protected bool _dirty = true;
    private bool _unloaded;
    #endregion

    #region *** Events ***
    /// <summary>Raised when the page is unloaded (removed from the tab area).</summary>
    public event EventHandler Unload;
    #endregion

    #region *** Construction ***
    public cPanelCenterBase() {
      InitializeComponent();
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.Name = "cPanelCenterBase";
      this.ResumeLayout(false);
    }
    #endregion

    #region *** Properties ***
    /// <summary>True while the page is shown (visible on a form).</summary>
    protected bool isVisible => Visible && FindForm() != null;
    #endregion

    #region *** Virtual members ***
    /// <summary>Another project was chosen: the page is read again now when shown, else when it is shown next.</summary>
    public virtual void ProjectSelected(object sender, ProjectSelectedArgs e) {
      _dirty = true;
      checkState();
    }

    /// <summary>Called before the page is unloaded: the base saves pending changes.</summary>
    public virtual void beforeUnload() {
      save();
    }

    /// <summary>First-time preparation of the page (called once, when it is first shown).</summary>
    protected virtual void init() {
      _initialized = true;
    }

    /// <summary>Reads the shown data again; the base clears the dirty flag.</summary>
    protected virtual void refresh() {
      _dirty = false;
    }

    /// <summary>Saves pending changes: the base ends the edit of the active control.</summary>
    protected virtual void save() {
      Validate();
    }

    /// <summary>Raises Unload.</summary>
    protected virtual void OnUnload(EventArgs e) {
      Unload?.Invoke(this, e);
    }
    #endregion

    #region *** Methods ***
    /// <summary>Closes the page: removes it from its tab area (or from its parent).</summary>
    public void close() {
      if(findDerivedControl(typeof(cDwMultiTab)) is cDwMultiTab multiTab) {
        multiTab.closePage(this);
      } else {
        beforeUnload();
        Parent?.Controls.Remove(this);
        unload();
      }
    }

    /// <summary>Runs init (once) and refresh (while dirty) when the page is shown.</summary>
    internal void checkState() {
      if(designTime || !isVisible) {
        return;
      }
      if(!_initialized) {
        init();
        _initialized = true;
      }
      if(_dirty) {
        refresh();
      }
    }

    /// <summary>Raises OnUnload once and disposes the page.</summary>
    internal void unload() {
      if(_unloaded) {
        return;
      }
      _unloaded = true;
      OnUnload(EventArgs.Empty);
      Dispose();
    }
    #endregion

    #region *** Overrides ***
    protected override void OnVisibleChanged(EventArgs e) {
      base.OnVisibleChanged(e);
      checkState();
    }
    #endregion
  }
}
