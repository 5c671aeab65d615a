// Stand-in for the Activity module's Gantt panel base (Belmeza.Activity.Gantt.cPanelActivityGanttViewBase),
// not part of this product's sources: shows the module's name and the projects it was last asked to
// show. No business logic.
using Belmeza.Database;
using Belmeza.StandIn;
using Belmeza.Utility.Basics;

namespace Belmeza.Activity.Gantt
{
    public class cPanelActivityGanttViewBase : cStandInPanel
    {
        public cPanelActivityGanttViewBase() : this("Activity Gantt") { }

        protected cPanelActivityGanttViewBase(string moduleName) : base(moduleName, "mmActivityGantt") { }

        #region properties

        /// <summary>raised when the user picks an item of the Gantt</summary>
        public event dlgGanttItemSelected itemSelected;

        /// <summary>the Gantt is set up for printing</summary>
        public bool isPrintSettingGantt { get; set; }

        /// <summary>the seed Gantt the view copies its layout from</summary>
        public object seedGantt { get; set; }

        #endregion

        #region methods

        /// <summary>
        /// Sets the Gantt's type and the projects it shows.
        /// </summary>
        public void init(cWhDb db, ganttT ganttType, string selectedProjectId, string projectIdList, object seed)
        {
            setInitialized();
            showRecord(ganttType.ToString() + ": project " + selectedProjectId + " of [" + projectIdList + "]");
        }

        public void showItems()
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

        #endregion
    }
}
