// Stand-in for the project module's project event arguments (Belmeza.Project), not part of this
// product's sources.
using System;

namespace Belmeza.Project
{
    /// <summary>
    /// The project an event is about.
    /// </summary>
    public partial class projectEventArgs : EventArgs
    {
        #region methods

        public projectEventArgs(int projectId)
        {
            this.projectId = projectId;
        }

        public int projectId { get; }

        #endregion
    }
}
