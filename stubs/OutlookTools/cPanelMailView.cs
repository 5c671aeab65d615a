// Stand-in for the desktop mail client view (Belmeza.OutlookTools.cPanelMailView), not part of this
// product's sources: the mail client is not installed here; the panel shows which of its views it
// stands for. No business logic.
using Belmeza.StandIn;

namespace Belmeza.OutlookTools
{
    public class cPanelMailView : cStandInPanel
    {
        public enum viewT
        {
            OutlookInbox,
            OutlookCalendar,
            OutlookTasks
        }

        private viewT _viewType;

        public cPanelMailView() : base("Mail client", "mmMailView") { }

        /// <summary>the mail client view shown</summary>
        public viewT viewType
        {
            get { return _viewType; }
            set
            {
                _viewType = value;
                showRecord(value.ToString());
            }
        }

        /// <summary>the link to the mail client still works (the stand-in's never breaks)</summary>
        public bool alive => !IsDisposed;
    }
}
