// Interface of the event module's base connector (Belmeza.Event), not part of this product's
// sources.
using System.Windows.Forms;

namespace Belmeza.Event
{
    public interface IEventBase
    {
        int selectEvent(IWin32Window owner, int currentId);
    }
}
