// Interface of the Service module's portal Gantt (Belmeza.Service.IPanelServiceActivityGanttView),
// not part of this product's sources.
using Belmeza.Database;
using Belmeza.Utility.Basics;

namespace Belmeza.Service
{
    public interface IPanelServiceActivityGanttView
    {
        void init(cWhDb db, ganttT ganttType, string selectedProjectId, string projectIdList, object seed);
    }
}
