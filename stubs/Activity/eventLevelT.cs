// Stand-in for the Activity module's event level enumeration (module Belmeza.Activity, not part
// of this product's sources). Only the values the event validation uses.
namespace Belmeza.Activity.Event
{
    /// <summary>
    /// Level an event belongs to (column eventLevel of the events).
    /// </summary>
    public enum eventLevelT
    {
        unknown = 0,
        Activity = 1,
        ActivityGroup = 2
    }
}
