namespace Belmeza.Utility
{
    /// <summary>
    /// String helpers.
    /// </summary>
    public static class cStringExtensionMethods
    {
        /// <summary>The text cut to maxLength characters; null stays null.</summary>
        public static string cut(this string s, int maxLength)
        {
            return s == null || s.Length <= maxLength ? s : s.Substring(0, maxLength);
        }
    }
}
