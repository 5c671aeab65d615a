namespace Belmeza.Utility.ControlLib
{
    /// <summary>
    /// What other modules ask of the portal assembly through its host: add a project to the portal.
    /// </summary>
    public interface IProjectExeBase
    {
        void addProjectToPortal(int projectId);
    }
}
