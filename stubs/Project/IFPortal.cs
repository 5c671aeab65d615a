// Interface of the project module (Belmeza.Project.IFPortal), not part of this product's sources:
// what the project module asks of the portal window, which implements it.
using Belmeza.Utility.ControlLib;

namespace Belmeza.Project
{
    public interface IFPortal
    {
        cPanelCenterBase showTab(string pageName);

        bool showProject(int projectId);
    }
}
