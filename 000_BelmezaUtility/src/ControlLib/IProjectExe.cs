using System.Windows.Forms;

namespace Belmeza.Utility.ControlLib
{
    /// <summary>
    /// What the host of the portal assembly asks of it: its program list panel and the test for
    /// its purchase position panel.
    /// </summary>
    public interface IProjectExe
    {
        cDwPanelExternal createPanelProgramList();

        bool isCPanelCreatePurchasePosition(Control ctrl);
    }
}
