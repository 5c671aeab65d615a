// Interface of the warehouse module's warehouse project panel (Belmeza.Warehouse), not part of
// this product's sources.
using System;
using Belmeza.Project;
using static Belmeza.Utility.Basics.cSwitchPanel;

namespace Belmeza.Warehouse
{
    public partial interface IPanelWhProject
    {
        #region members

        void init(cPanelProject panelProject);

        void initMenu(Func<string, int> mainMenuIndex, EventHandler popup);

        void navigate(int projectId, cShowWhProjectDetails detail);

        #endregion
    }
}
