// Stand-in for the Contract module's activity Gantt (Belmeza.Contract.cPanelContractActivityGanttView),
// not part of this product's sources: shows the module's name and the projects it was last asked
// to show. No business logic.
using Belmeza.Activity.Gantt;

namespace Belmeza.Contract
{
    public class cPanelContractActivityGanttView : cPanelActivityGanttViewBase
    {
        public cPanelContractActivityGanttView() : base("Contract Gantt") { }
    }
}
