// Stand-in for the Service module's portal Gantt (Belmeza.Service), not part of this product's
// sources: shows the module's name and the projects it was last asked to show. No business logic.
using Belmeza.Activity.Gantt;

namespace Belmeza.Service
{
    public class cPanelServiceActivityGanttView : cPanelActivityGanttViewBase, IPanelServiceActivityGanttView
    {
        public cPanelServiceActivityGanttView() : base("Service Gantt") { }
    }
}
