namespace Belmeza.Event.Validation
{
    /// <summary>
    /// Marker interface of the event validation module for module-internal dependencies; it has
    /// no members.
    /// </summary>
    public interface IEventValidationBase
    {
    }
}
