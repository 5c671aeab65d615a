// Stand-in for the project module's file system panel (Belmeza.Project.cPanelFileSystem), not part
// of this product's sources: shows the module's name and the project it was last asked to show.
using Belmeza.StandIn;
using Belmeza.Utility.Basics;

namespace Belmeza.Project
{
    public class cPanelFileSystem : cStandInPanel
    {
        public cPanelFileSystem() : base("Project files", "mmProjectFiles") { }

        /// <summary>callback giving the portal's project ids</summary>
        public cSwitchPanel.dlgGetProjectIds getProjectIds { get; set; }

        /// <summary>the project whose folder is shown</summary>
        public int projectId
        {
            set { showRecord("project " + value.ToString()); }
        }
    }
}
