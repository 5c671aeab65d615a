// Stand-in for the SpeedCalc module's main panel (Belmeza.SpeedCalc.cPanelSpeedCalc), not part of
// this product's sources: shows the module's name and the object it was last asked to show. No
// business logic.
using System;
using Belmeza.StandIn;
using Belmeza.Utility.Basics;
using static Belmeza.Utility.Basics.cSwitchPanel;

namespace Belmeza.SpeedCalc
{
    public partial class cPanelSpeedCalc : cStandInPanel
    {
        #region methods

        private Guid _moduleGuid;

        public cPanelSpeedCalc()
            : base("SpeedCalc", "mmiSpeedCalcMain")
        {
        }

        /// <summary>the module shown</summary>
        public Guid moduleGuid
        {
            get { return _moduleGuid; }
            set
            {
                _moduleGuid = value;
                showRecord("module " + value);
            }
        }

        public void init()
        {
            setInitialized();
        }

        public void navigate(sIdOt scObject, cShowScObjectDetails detail)
        {
            showRecord(scObject.ot + " " + scObject.id);
        }

        #endregion
    }
}
