// Stand-in for the address module's folder tree (Belmeza.Address), not part of this product's
// sources: shows on its panel which search it was asked to open. No business logic.
namespace Belmeza.Address
{
    public partial class cAddrTreeFolder
    {
        #region methods

        private readonly cPanelAddress _panelAddress;

        public cAddrTreeFolder(cPanelAddress panelAddress)
        {
            _panelAddress = panelAddress;
        }

        public void openSearchForm(object searchForm)
        {
            _panelAddress.showTreeRecord("search " + searchForm);
        }

        #endregion
    }
}
