// Stand-in for the project module's project detail panel (Belmeza.Project), not part of this
// product's sources: shows the module's name and what it was last asked to do. No business logic.
using Belmeza.StandIn;

namespace Belmeza.Project
{
    /// <summary>
    /// Stand-in project detail panel.
    /// </summary>
    public partial class cPanelProjectDetail : cStandInPanel
    {
        #region constructor

        public cPanelProjectDetail()
            : base("Project detail", "mmiProjectDetailMain")
        {
        }

        #endregion

        #region methods

        /// <summary>
        /// The stand-in shows that it was asked to save.
        /// </summary>
        public void saveProject()
        {
            showRecord("saved");
        }

        #endregion
    }
}
