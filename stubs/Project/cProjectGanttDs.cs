// Stand-in for the project module's Gantt DataSet (Belmeza.Project.cProjectGanttDs), not part of
// this product's sources: hands the appointment Gantt an empty export DataSet. No business logic.
using System.Data;

namespace Belmeza.Project
{
    public class cProjectGanttDs
    {
        /// <summary>
        /// The DataSet an appointment Gantt exports; the stand-in's has no tables.
        /// </summary>
        public static DataSet createGanttXlsDs(string projectIdList)
        {
            return new DataSet("cProjectGanttDs");
        }
    }
}
