// Stand-in for the activity module's main panel (Belmeza.Activity.cPanelActivity), not part of
// this product's sources: shows the module's name and the activity it was last asked to show. No
// business logic.
using System.Windows.Forms;
using Belmeza.Database;
using Belmeza.StandIn;
using static Belmeza.Utility.Basics.cSwitchPanel;

namespace Belmeza.Activity
{
    public partial class cPanelActivity : cStandInPanel
    {
        #region methods

        public cPanelActivity()
            : base("Activity", "mmiActivityMain")
        {
        }

        public void init(cWhDb whDb)
        {
            setInitialized();
        }

        /// <summary>
        /// Fits the panel's size to the form's screen.
        /// </summary>
        public void scaleToScreen(Form form)
        {
            Size = form.ClientSize;
        }

        public void navigate(cShowActivityDetails detail)
        {
            showRecord(detail.objectType + " " + detail.id + (detail.eventId == -1 ? "" : ", eventId " + detail.eventId) + (detail.activateProjectId == -1 ? "" : ", projectId " + detail.activateProjectId));
        }

        #endregion
    }
}
