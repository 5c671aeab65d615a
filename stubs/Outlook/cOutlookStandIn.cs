// Stand-in for the desktop mail client's connector (Belmeza.Outlook), not part of this product's
// sources: the recipient list is the contact's text. No business logic.
using Belmeza.Utility.Basics;

namespace Belmeza.Outlook
{
    public class cOutlookStandIn : IOutlook
    {
        #region methods

        public object createRecipientContactList(sIdOt contact)
        {
            return contact.ot + " " + contact.id;
        }

        #endregion
    }
}
