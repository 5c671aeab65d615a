// Stand-in for the event module's main panel (Belmeza.Event.cPanelEvent), not part of this
// product's sources: shows the module's name and the event it was last asked to show. No
// business logic.
using Belmeza.Database;
using Belmeza.StandIn;
using static Belmeza.Utility.Basics.cSwitchPanel;

namespace Belmeza.Event
{
    public partial class cPanelEvent : cStandInPanel
    {
        #region methods

        public cPanelEvent()
            : base("Event", "mmiEventMain")
        {
        }

        public void init(cWhDb whDb)
        {
            setInitialized();
        }

        public void navigate(int eventId, cShowEventDetails detail)
        {
            showRecord("eventId " + eventId);
        }

        #endregion
    }
}
