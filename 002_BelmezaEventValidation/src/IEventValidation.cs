using System.Windows.Forms;
using Belmeza.Utility.ControlLib;

namespace Belmeza.Event.Validation
{
    /// <summary>
    /// External interface of the event validation module, created by
    /// cEventValidation.createIEventValidation() for a host of the larger product.
    /// </summary>
    public interface IEventValidation
    {
        #region members

        /// <summary>
        /// Creates the event validation panel for a host to place and fill with fill(companyId).
        /// </summary>
        cDwPanelExternal createPanelEventValidation();

        /// <summary>
        /// Shows the modal event validation dialog for one company.
        /// </summary>
        void showEventByCompany(IWin32Window owner, int companyId);

        #endregion
    }
}
