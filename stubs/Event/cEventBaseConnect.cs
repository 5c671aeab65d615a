// Stand-in for the event module's base connector (Belmeza.Event.cEventBaseConnect), not part of this
// product's sources.
namespace Belmeza.Event
{
    public static class cEventBaseConnect
    {
        public static IEventBase iEventBase { get; } = new cEventBaseStandIn();
    }
}
