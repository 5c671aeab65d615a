// Stand-in for the event module's dynamically created panel (Belmeza.Event), not part of this
// product's sources.
namespace Belmeza.Event
{
    public partial class cPanelEventDynamic : cPanelEvent
    {
    }
}
