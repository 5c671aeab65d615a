// Stand-in for the reminder tool's portal tab (Belmeza.Utility.Reminder.cPanelReminderPortal), not
// part of this product's sources: shows the tool's name and the project last selected in the
// portal. No business logic.
using Belmeza.StandIn;
using Belmeza.Utility.ControlLib;
using System.Windows.Forms;

namespace Belmeza.Utility.Reminder
{
    public partial class cPanelReminderPortal : cPanelCenterBase
    {
        #region methods

        private readonly Label _lblStandIn;

        public cPanelReminderPortal()
        {
            _lblStandIn = cStandIn.addLabel(this, "Reminder");
        }

        public override void ProjectSelected(object sender, ProjectSelectedArgs e)
        {
            cStandIn.showRecord(_lblStandIn, "Reminder", "projectId " + e.projectId);
            base.ProjectSelected(sender, e);
        }

        #endregion
    }
}
