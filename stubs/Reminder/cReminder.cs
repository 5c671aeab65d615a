// Stand-in for the separate reminder tool (Belmeza.Utility.Reminder.cReminder), not part of this
// product's sources: shows a window naming the tool. No business logic.
using System.Windows.Forms;
using Belmeza.StandIn;
using Belmeza.Utility;

namespace Belmeza.Utility.Reminder
{
    public partial class cReminder
    {
        #region fields

        private static readonly cReminder _reminder = new cReminder();
        private Form _fmReminder;

        #endregion

        #region properties

        /// <summary>the one instance</summary>
        public static cReminder reminder => _reminder;

        #endregion

        #region methods

        /// <summary>
        /// Shows the reminder window of the program's start form.
        /// </summary>
        public static void showReminderForm()
        {
            _reminder.showForm();
        }

        /// <summary>
        /// Shows the reminder window (not modal), or brings it forward when it is open.
        /// </summary>
        public void showForm()
        {
            if (_fmReminder == null || _fmReminder.IsDisposed)
            {
                _fmReminder = new Form { Text = "Reminder", Size = new System.Drawing.Size(360, 140), StartPosition = FormStartPosition.CenterScreen };
                cStandIn.addLabel(_fmReminder, "Reminder");
                _fmReminder.Show(dw.startForm);
                return;
            }
            _fmReminder.Activate();
        }

        #endregion
    }
}
