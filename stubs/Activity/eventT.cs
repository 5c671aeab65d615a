// Stand-in for the Activity module's event type enumeration (module Belmeza.Activity, not part of
// this product's sources). Only the values the event validation uses.
namespace Belmeza.Activity.Event
{
    /// <summary>
    /// Type of an activity event (column eventType of the events).
    /// </summary>
    public enum eventT
    {
        appointment = 0,
        recall = 1,
        mailCall = 2,
        mailNotation = 3,
        reminder = 4
    }
}
