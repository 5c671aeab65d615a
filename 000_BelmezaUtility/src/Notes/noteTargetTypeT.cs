namespace Belmeza.Utility.Notes
{
    /// <summary>
    /// What the notes of a link panel are attached to.
    /// </summary>
    public enum noteTargetTypeT
    {
        /// <summary>the object the panel shows</summary>
        OBJECT = 0
    }
}
