// Base of the plain stand-ins for the portal tab panels that other business modules of the larger
// product hand to the portal (stubs/): a cPanelCenterBase that shows its module's name and the
// record it was last asked to show. No business logic.
using System;
using System.Windows.Forms;
using Belmeza.Utility.ControlLib;

namespace Belmeza.StandIn
{
    /// <summary>
    /// Stand-in portal tab panel: a label with the module's name and the project last selected.
    /// </summary>
    public class cStandInPanelCenter : cPanelCenterBase
    {
        #region fields

        private readonly Label _lblStandIn;

        #endregion

        #region constructor

        public cStandInPanelCenter(string moduleName)
        {
            this.moduleName = moduleName;
            _lblStandIn = cStandIn.addLabel(this, moduleName);
        }

        #endregion

        #region properties

        /// <summary>the module this panel stands in for</summary>
        public string moduleName { get; }

        /// <summary>the record the panel was last asked to show, null before the first</summary>
        public string lastRecord { get; private set; }

        #endregion

        #region methods

        public override void ProjectSelected(object sender, ProjectSelectedArgs e)
        {
            showRecord("project " + e.projectId.ToString());
        }

        /// <summary>
        /// Remembers and shows the record the panel was asked to show.
        /// </summary>
        protected void showRecord(string record)
        {
            lastRecord = record;
            cStandIn.showRecord(_lblStandIn, moduleName, record);
        }

        #endregion
    }
}
