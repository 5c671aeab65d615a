using System.Data;

namespace Belmeza.Utility.Appointments.Diagram
{
    /// <summary>
    /// Builds the DataSet an appointment Gantt exports to Excel, for the projects of the list.
    /// </summary>
    public delegate DataSet dlgCreateGanttXlsDs(string projectIdList);
}
