using System;

namespace Belmeza.Utility.ControlLib {
  /// <summary>A framework container that can hand each data grid inside it to a caller.</summary>
  public partial interface IDwContainerControl {
    bool Visible { get; }

    /// <summary>Calls action for every cDwDataGrid inside the container.</summary>
    void informDataGrid(Action<cDwDataGrid> action);
  }
}
