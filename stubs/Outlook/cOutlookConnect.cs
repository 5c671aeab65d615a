// Stand-in for the desktop mail client's connector (Belmeza.Outlook.cOutlookConnect), not part of
// this product's sources: builds the recipient list handed to a new mail. No business logic.
using Belmeza.Utility.Basics;

namespace Belmeza.Outlook
{
    public static class cOutlookConnect
    {
        #region methods

        public static IOutlook iOutlook { get; } = new cOutlookStandIn();

        #endregion
    }
}
