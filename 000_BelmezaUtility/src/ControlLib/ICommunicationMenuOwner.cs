using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib {
  /// <summary>A control whose context menu gets the communication entries of cCommunicationMenuHandler.</summary>
  public partial interface ICommunicationMenuOwner {
    /// <summary>The name of the contact (shown by the dial dialog).</summary>
    string txt { get; }

    /// <summary>The window the actions belong to.</summary>
    IWin32Window owner { get; }

    /// <summary>The menu items the entries go into, and where: next to mciReference (before or after).</summary>
    ToolStripItemCollection menuStripInfo(out IDwMenuItem mciReference, out bool insertBefore);
  }
}
