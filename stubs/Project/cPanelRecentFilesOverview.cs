// Stand-in for the project module's recent files panel (Belmeza.Project.cPanelRecentFilesOverview),
// not part of this product's sources: shows the module's name and the project it was last asked
// to show.
using Belmeza.StandIn;

namespace Belmeza.Project
{
    public class cPanelRecentFilesOverview : cStandInPanel
    {
        public cPanelRecentFilesOverview() : base("Recent files", "mmRecentFiles") { }

        public void init()
        {
            setInitialized();
        }

        public void showRecentFiles(int projectId)
        {
            showRecord("project " + projectId.ToString());
        }
    }
}
