namespace Belmeza.Utility
{
    /// <summary>The kind of input a bound text control validates.</summary>
    public enum validationT
    {
        /// <summary>Multi-line free text.</summary>
        Textarea
    }
}
