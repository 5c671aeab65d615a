// Stand-in for the address module's contact copy dialog (Belmeza.Address.fCopyContact), not part of
// this product's sources: shows which dialog it stands for and adds no contact.
using System;
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Address
{
    public static partial class fCopyContact
    {
        /// <summary>
        /// Opens the dialog that copies contacts into contactTableName under parentId; true when
        /// contacts were added (the stand-in adds none).
        /// </summary>
        public static bool start(IWin32Window owner, string contactTableName, int parentId, EventHandler<contactAddedEventArgs> contactAdded, object selection)
        {
            cStandIn.showToolForm(owner, "Copy contact: " + contactTableName + " " + parentId.ToString());
            return false;
        }
    }
}
