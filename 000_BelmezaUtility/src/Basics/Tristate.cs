namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// A yes/no value that may also be left open.
    /// </summary>
    public enum Tristate
    {
        UseDefault = -2,
        True = -1,
        False = 0
    }
}
