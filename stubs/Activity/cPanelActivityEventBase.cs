// Stand-in for the Activity module's event detail panel base (Belmeza.Activity.Event,
// cPanelActivityEventBase), not part of this product's sources. It shows the module's name and
// the event it was last asked to show; it holds no business logic.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Activity.Event
{
    /// <summary>
    /// Stand-in event panel: shows which event it was asked to show.
    /// </summary>
    public class cPanelActivityEventBase : UserControl
    {
        #region controls

        private Label lblEvent;
        private const string moduleName = "Activity";

        #endregion

        #region constructor

        public cPanelActivityEventBase()
        {
            InitializeComponent();
        }

        #endregion

        #region properties

        /// <summary>the panel runs in event validation (rating) mode</summary>
        public bool eventValidation { get; set; }

        /// <summary>the module's default sub panel is visible</summary>
        public bool panelDefaultVisible { get; set; }

        /// <summary>id of the event last shown, -1 before the first</summary>
        public int eventId { get; private set; } = -1;

        /// <summary>type of the event last shown</summary>
        public eventT eventType { get; private set; }

        /// <summary>level of the event last shown</summary>
        public eventLevelT eventLevel { get; private set; }

        /// <summary>the event last shown may be edited</summary>
        public bool editEnabled { get; private set; }

        /// <summary>formClosing was called</summary>
        public bool closed { get; private set; }

        #endregion

        #region methods

        /// <summary>
        /// Shows the event: the stand-in displays the module, the event id, type and level.
        /// </summary>
        public bool showEvent(int eventId, eventT eventType, eventLevelT eventLevel, bool editEnabled)
        {
            this.eventId = eventId;
            this.eventType = eventType;
            this.eventLevel = eventLevel;
            this.editEnabled = editEnabled;
            cStandIn.showRecord(lblEvent, moduleName + " " + GetType().Name,
                                string.Format("event {0}, type {1}, level {2}{3}{4}", eventId, eventType, eventLevel,
                                              editEnabled ? ", editable" : "", eventValidation ? ", event validation" : ""));
            return true;
        }

        /// <summary>
        /// Called before the panel is disposed; the stand-in has nothing to save and notes the call.
        /// </summary>
        public void formClosing()
        {
            closed = true;
        }

        #endregion

        #region designer

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // lblEvent
            // 
            this.lblEvent = cStandIn.addLabel(this, moduleName + " " + GetType().Name);
            // 
            // cPanelActivityEventBase
            // 
            this.Name = "cPanelActivityEventBase";
            this.Size = new System.Drawing.Size(400, 300);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
