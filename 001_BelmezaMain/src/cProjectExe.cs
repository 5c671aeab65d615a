using System.Windows.Forms;
using Belmeza.Main.Portal;
using Belmeza.Utility.ControlLib;
using static Belmeza.Main.Portal.cPanelCreatePurchasePosition;

namespace Belmeza.Main
{
    /// <summary>
    /// Implementing the 'IProjectExe' interface
    /// </summary>
    /// <remarks>
    /// You can use the 'cProjectExe' also as a starting point for your own class implementation.
    /// In such case you can copy it into your assembly and change the namespace and class name accordingly to your package (naming convention).
    /// </remarks>
    public class cProjectExe : IProjectExe, IProjectExeBase
    {
        /// <summary>
        /// new instance of the interface
        /// </summary>
        public static IProjectExe createIProjectExe()
        {
            // Each call returns a new instance. The class holds no fields, so instances are
            // interchangeable.
            return new cProjectExe();
        }

        #region interface IProjectExeBase   (interne 'ExterneAbhängigkeit' von 'Portal', damit der Assembly zum Emitter wie gewünscht instanziert werden kann)
        /// <summary>
        /// add a project into the portal
        /// </summary>
        /// <param name="projectId"></param>
        void IProjectExeBase.addProjectToPortal(int projectId)
        {
            (Utility.dw.startForm as fPortal)?.addProjectToPortal(projectId);
        }
        #endregion

        #region interface IProjectExe

        /// <summary>
        /// Create a panel to show the standard list of 'dwClients', 'URLs', 'CTI-Servers' ...
        /// </summary>
        /// <remark>Be aware! this method is called via 'EM'.</remark>
        cDwPanelExternal IProjectExe.createPanelProgramList()
        {
            // A new panel is built on every call, and nothing here keeps a reference to it.
            return new cPanelProgramList();
        }

        /// <summary>
        /// For 'Portal' internal use only !
        ///  
        /// This method is called by the Emitter implementation to identify a special control.
        /// If the control implements 'IPO_CreateTabForm' then this is called instead of the standard procedure.
        /// </summary>
        bool IProjectExe.isCPanelCreatePurchasePosition(Control ctrl)
        {
            // Uses an 'is' test, so subclasses of cPanelCreatePurchasePosition also return true.
            // Any other control, or null, returns false.
            return ctrl is cPanelCreatePurchasePosition;
        }

        #endregion
    }
}
