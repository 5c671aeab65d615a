// Interface of the desktop mail client's connector (Belmeza.Outlook), not part of this product's
// sources.
using Belmeza.Utility.Basics;

namespace Belmeza.Outlook
{
    public interface IOutlook
    {
        #region members

        /// <summary>The recipients of a new mail to the contact.</summary>
        object createRecipientContactList(sIdOt contact);

        #endregion
    }
}
