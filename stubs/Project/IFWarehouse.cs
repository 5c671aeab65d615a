// Interface of the project module (Belmeza.Project, not part of this product's sources) that the
// main window fWarehouse implements for the other modules.
using Belmeza.Utility.Basics;
using Belmeza.Warehouse;

namespace Belmeza.Project
{
    /// <summary>
    /// The main window as the modules see it.
    /// </summary>
    public partial interface IFWarehouse : IFWarehouseBase
    {
        #region members

        /// <summary>The warehouse project panel, null while it is not created.</summary>
        IPanelWhProject getWhProjectPanel();

        #endregion
    }
}
