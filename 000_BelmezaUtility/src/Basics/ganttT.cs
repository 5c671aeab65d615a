namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// The kinds of Gantt views: what a Gantt panel loads and how it shows it.
    /// </summary>
    public enum ganttT
    {
        GANTT_CURRENT_PROJECT,
        projectActivitiesPortal,
        projectActivitiesRessourceReportPortal,
        contractActivitiesPortal,
        serviceActivitiesPortal
    }
}
