namespace Belmeza.Utility
{
    /// <summary>
    /// Shared definitions of the utility connector.
    /// </summary>
    public class cUtilityBaseConnect
    {
        /// <summary>How a link is created.</summary>
        public enum createLinkActionT
        {
            /// <summary>a new link entry under the parent object</summary>
            newLinkWithParent
        }
    }
}
