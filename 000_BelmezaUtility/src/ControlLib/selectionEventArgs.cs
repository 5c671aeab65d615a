using System;

namespace Belmeza.Utility.ControlLib {
  /// <summary>An id was picked in a fSelectId dialog.</summary>
  public partial class selectionEventArgs : EventArgs {
    public selectionEventArgs(int selectedId) {
      this.selectedId = selectedId;
    }

    /// <summary>The picked id.</summary>
    public int selectedId { get; }
  }
}
