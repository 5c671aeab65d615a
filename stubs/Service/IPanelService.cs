// Interface of the service module's main panel (Belmeza.Service), not part of this product's
// sources.
using System;
using Belmeza.Database;
using static Belmeza.Utility.Basics.cSwitchPanel;

namespace Belmeza.Service
{
    public partial interface IPanelService
    {
        #region members

        void init(cWhDb whDb);

        void initMenu(Func<string, int> mainMenuIndex, EventHandler popup);

        void navigate(int serviceId, cShowServiceDetails detail, cShowActivityDetails detailActivity);

        #endregion
    }
}
