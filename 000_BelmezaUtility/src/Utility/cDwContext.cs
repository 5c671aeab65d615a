using System.Collections.Generic;

namespace Belmeza.Utility
{
    /// <summary>
    /// The objects a started program or a placeholder text works on: stacks pushed before and
    /// popped after the work.
    /// </summary>
    public partial class cDwContext
    {
        #region fields

        private readonly Stack<int> _projectIds = new Stack<int>();

        #endregion

        #region properties

        /// <summary>the project manager contexts (ids)</summary>
        public Stack<int> pm { get; } = new Stack<int>();

        #endregion

        #region methods

        public void pushProjectId(int projectId)
        {
            _projectIds.Push(projectId);
        }

        public void popProjectId()
        {
            _projectIds.Pop();
        }

        #endregion
    }
}
