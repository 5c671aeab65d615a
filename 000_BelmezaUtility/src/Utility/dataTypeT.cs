namespace Belmeza.Utility
{
    /// <summary>The data type of values held by a control (for example the options of a cDwGroupBox).</summary>
    public enum dataTypeT
    {
        /// <summary>Text values.</summary>
        text
    }
}
