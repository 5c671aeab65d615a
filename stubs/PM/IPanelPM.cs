// Interface of the process manual module's main panel (Belmeza.PM), not part of this product's
// sources.
using System;
using Belmeza.Utility.Basics;
using static Belmeza.Utility.Basics.cSwitchPanel;

namespace Belmeza.PM
{
    public partial interface IPanelPM
    {
        #region members

        void init();

        void initMenu(Func<string, int> mainMenuIndex, EventHandler popup);

        void navigate(sIdOt pmItem, cShowPMDetails detail);

        #endregion
    }
}
