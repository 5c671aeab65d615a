// Stand-in for the project module's active project (Belmeza.Project.cActiveProject), not part of
// this product's sources: keeps the project last activated and tells who listens. No business
// logic (the real module asks the user and checks the project).
namespace Belmeza.Project
{
    /// <summary>
    /// The project the user works on.
    /// </summary>
    public partial class cActiveProject
    {
        #region fields

        private static readonly cActiveProject _ap = new cActiveProject();

        #endregion

        #region properties

        /// <summary>the one instance</summary>
        public static cActiveProject ap => _ap;

        /// <summary>the active project, -1 for none</summary>
        public int activeProjectId { get; private set; } = -1;

        #endregion

        #region events

        /// <summary>raised when another project becomes active</summary>
        public event projectEventHandler ProjectActivated;

        #endregion

        #region methods

        /// <summary>
        /// Makes projectId the active project (-1 keeps the active one) and returns true.
        /// </summary>
        public bool requestActivation(int projectId)
        {
            if (projectId != -1) activate(projectId);
            return true;
        }

        /// <summary>
        /// Makes projectId the active project.
        /// </summary>
        public void activate(int projectId)
        {
            if (projectId == activeProjectId) return;
            activeProjectId = projectId;
            ProjectActivated?.Invoke(this, new projectEventArgs(projectId));
        }

        #endregion
    }
}
