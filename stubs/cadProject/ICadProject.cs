// Interface of the CAD integration module's connector (Belmeza.cadProject), not part of this
// product's sources.
using Belmeza.Utility.ControlLib;

namespace Belmeza.cadProject
{
    public partial interface ICadProject
    {
        #region members

        cDwToolStripMenuItem createUstnMenu();

        #endregion
    }
}
