namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// The project module's exchange with outside programs, as the framework reaches it.
    /// </summary>
    public interface IProjectCommunication
    {
        /// <summary>Reads attribute values of the objects named in a request file.</summary>
        void attributeRequestFromFile(int objectId);
    }
}
