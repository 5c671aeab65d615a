// Interface of the man power module's main panel (Belmeza.ManPower), not part of this product's
// sources.
using System;
using Belmeza.Utility.Basics;
using static Belmeza.Utility.Basics.cSwitchPanel;

namespace Belmeza.ManPower
{
    public partial interface IPanelManPower
    {
        #region members

        void init();

        void initMenu(Func<string, int> mainMenuIndex, EventHandler popup);

        void navigate(int projectId, sIdOt mpItem, cShowManPowerDetails detail);

        #endregion
    }
}
