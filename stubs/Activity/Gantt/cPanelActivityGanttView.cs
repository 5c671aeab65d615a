// Stand-in for the Activity module's project activity Gantt (Belmeza.Activity.Gantt.cPanelActivityGanttView),
// not part of this product's sources: shows the module's name and the projects it was last asked
// to show. No business logic.
namespace Belmeza.Activity.Gantt
{
    public class cPanelActivityGanttView : cPanelActivityGanttViewBase
    {
        public cPanelActivityGanttView() : base("Activity Gantt") { }
    }
}
