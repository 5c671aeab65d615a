namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// Conversions to Tristate.
    /// </summary>
    public static class cTristateExtensions
    {
        /// <summary>True or False as the bool says.</summary>
        public static Tristate Tristate(this bool value)
        {
            return value ? Belmeza.Utility.Basics.Tristate.True : Belmeza.Utility.Basics.Tristate.False;
        }
    }
}
