// Stand-in for the address module's address tree (Belmeza.Address), not part of this product's
// sources.
namespace Belmeza.Address
{
    public partial class cPanelAddrTree
    {
        #region methods

        private readonly cAddrTreeFolder _treeFolder;

        public cPanelAddrTree(cPanelAddress panelAddress)
        {
            _treeFolder = new cAddrTreeFolder(panelAddress);
        }

        /// <summary>the folder tree of the addresses</summary>
        public cAddrTreeFolder treeFolder => _treeFolder;

        #endregion
    }
}
