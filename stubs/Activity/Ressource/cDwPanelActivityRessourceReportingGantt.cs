// Stand-in for the Activity module's resource reporting Gantt
// (Belmeza.Activity.Ressource.cDwPanelActivityRessourceReportingGantt), not part of this product's
// sources: shows the module's name and the projects it was last asked to show. No business logic.
using Belmeza.StandIn;
using Belmeza.Utility.Basics;

namespace Belmeza.Activity.Ressource
{
    public class cDwPanelActivityRessourceReportingGantt : cStandInPanel
    {
        public cDwPanelActivityRessourceReportingGantt() : base("Resource Gantt", "mmRessourceGantt") { }

        /// <summary>the Gantt is set up for printing</summary>
        public bool isPrintSettingGantt { get; set; }

        /// <summary>the seed Gantt the view copies its layout from</summary>
        public object seedGantt { get; set; }

        public void init(ganttT ganttType, string selectedProjectId, string projectIdList, objectT objectType, object seed)
        {
            setInitialized();
            showRecord(ganttType.ToString() + " (" + objectType.ToString() + "): project " + selectedProjectId + " of [" + projectIdList + "]");
        }

        public void showReporting()
        {
            showRecord(lastRecord);
        }

        public override void updateView(cUpdateViewParam param)
        {
            showRecord("no project");
        }

        public void updateView(string projectId)
        {
            showRecord("project " + projectId);
        }

        public void updateView(string projectId, string projectIdList)
        {
            showRecord("project " + projectId + " of [" + projectIdList + "]");
        }
    }
}
