// Stand-in for the event module's base functions (Belmeza.Event), not part of this product's sources:
// the event picker shows a window naming it and the event it was given, and returns that event.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Event
{
    public class cEventBaseStandIn : IEventBase
    {
        /// <summary>Returns the event id it is given.</summary>
        public int selectEvent(IWin32Window owner, int currentId)
        {
            cStandIn.showToolForm(owner, "Event selection (eventId " + currentId + ")");
            return currentId;
        }
    }
}
