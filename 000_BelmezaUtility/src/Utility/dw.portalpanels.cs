namespace Belmeza.Utility
{
    public static partial class dw
    {
        /// <summary>The objects the current work is done for (see cDwContext).</summary>
        public static cDwContext context { get; } = new cDwContext();
    }
}
