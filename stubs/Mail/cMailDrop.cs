// Stand-in for the mail module's drop handler (Belmeza.Mail.cMailDrop), not part of this product's
// sources: accepts dropped files or mails and, instead of filing them, shows a window naming the
// record they were dropped on. No business logic.
using System.Windows.Forms;
using Belmeza.StandIn;
using Belmeza.Utility.Basics;

namespace Belmeza.Mail
{
    public static class cMailDrop
    {
        #region methods

        /// <summary>Copy when the data holds files or mails, else None.</summary>
        public static DragDropEffects examineDataObject(DragDropEffects allowed, IDataObject data)
        {
            bool mail = data.GetDataPresent(DataFormats.FileDrop) || data.GetDataPresent("FileGroupDescriptor");
            return mail ? allowed & DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>Files the dropped files or mails to target; count tells how many were given.</summary>
        public static DragDropEffects addFromDataObject(Control owner, DragDropEffects effect, IDataObject data, sIdOt target, object options, out int count)
        {
            string[] files = data.GetData(DataFormats.FileDrop) as string[];
            count = files?.Length ?? 0;
            cStandIn.showToolForm(owner, "Mail filing: " + count + " item(s) to " + target.ot + " " + target.id);
            return effect;
        }

        #endregion
    }
}
