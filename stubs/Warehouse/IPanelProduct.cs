// Interface of the warehouse module's product panel (Belmeza.Warehouse), not part of this
// product's sources.
using System;
using Belmeza.Utility.Basics;
using static Belmeza.Utility.Basics.cSwitchPanel;

namespace Belmeza.Warehouse
{
    public partial interface IPanelProduct
    {
        #region members

        bool initialized { get; }

        void init(bool needsClassTree, favoriteT favorite, object filter);

        void initMenu(Func<string, int> mainMenuIndex, EventHandler popup);

        void navigate(int id, objectT ot, cShowProductDetails detail);

        #endregion
    }
}
