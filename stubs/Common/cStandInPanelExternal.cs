// Base of the plain stand-ins for the external module panels of the larger product (stubs/): a cDwPanelExternal that
// shows its module's name and the record it was last asked to show. No business logic.
using System;
using System.Drawing;
using System.Windows.Forms;
using Belmeza.Utility.ControlLib;

namespace Belmeza.StandIn
{
    /// <summary>
    /// Stand-in module panel: a label with the module's name and the last record asked for.
    /// </summary>
    public partial class cStandInPanelExternal : cDwPanelExternal, IDwApplication
    {
        #region fields

        private readonly Label _lblStandIn;
        private readonly string _menuName;

        #endregion

        #region constructor

        protected cStandInPanelExternal(string moduleName, string menuName)
        {
            this.moduleName = moduleName;
            _menuName = menuName;
            _lblStandIn = cStandIn.addLabel(this, moduleName);
        }

        #endregion

        #region properties

        /// <summary>the module this panel stands in for</summary>
        public string moduleName { get; }

        /// <summary>the record the panel was last asked to show, null before the first</summary>
        public string lastRecord { get; private set; }

        /// <summary>the module's name in the main window's status bar</summary>
        public string applicationName => moduleName;

        /// <summary>the colour of the main window's status bar while the panel is shown</summary>
        public Color applicationColor => SystemColors.ControlLight;

        #endregion

        #region methods

        /// <summary>
        /// Puts the module's main menu into the main menu of the form.
        /// </summary>
        public void initMenu(Func<string, int> mainMenuIndex, EventHandler popup)
        {
            cStandIn.addMainMenu(this, _menuName, moduleName, mainMenuIndex, popup);
        }

        /// <summary>
        /// Records that init ran.
        /// </summary>
        protected void setInitialized()
        {
            _initialized = true;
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
