// Stand-in for the mail client connector's recipient list (Belmeza.Outlook), not part of this
// product's sources: the record whose contacts become the recipients.
using Belmeza.Utility.Basics;

namespace Belmeza.Outlook
{
    public partial class cRecipientList
    {
        #region methods

        public cRecipientList(sIdOt contactObject)
        {
            this.contactObject = contactObject;
        }

        /// <summary>the record whose contacts are the recipients</summary>
        public sIdOt contactObject { get; }

        #endregion
    }
}
