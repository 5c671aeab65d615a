using System.Windows.Forms;

namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// What the framework and the other modules may ask of the open main window (dw.fmWarehouse).
    /// </summary>
    public interface IFWarehouseBase
    {
        #region Methods

        /// <summary>Refreshes the product panel if it is open.</summary>
        void updatePanelProduct();

        /// <summary>Refreshes the project panel.</summary>
        void updatePanelProject();

        /// <summary>Shows the record id of type ot in its module panel.</summary>
        void showObject(Control sourceCtrl, int id, objectT ot, cSwitchPanel.cShowObjectDetails objectDetails, cSwitchPanel.cShowActivityDetails activityDetails);

        /// <summary>Commits pending edits of the main window.</summary>
        void save();

        /// <summary>The module panel for otModule, null while it is not created.</summary>
        object getModulePanel(objectT otModule);

        #endregion Methods
    }
}
