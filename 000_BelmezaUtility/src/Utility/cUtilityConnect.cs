namespace Belmeza.Utility
{
    /// <summary>
    /// Hands out the utility module's functions.
    /// </summary>
    public static class cUtilityConnect
    {
        public static IUtility iUtility { get; } = new cUtility();
    }
}
