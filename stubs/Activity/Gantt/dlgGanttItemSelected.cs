// Delegate of the Activity module's Gantt panels (Belmeza.Activity.Gantt), not part of this
// product's sources: an item of the Gantt was selected.
using Belmeza.Utility.Basics;

namespace Belmeza.Activity.Gantt
{
    public delegate void dlgGanttItemSelected(int id, objectT objectType, int projectId, objectT projectObjectType);
}
