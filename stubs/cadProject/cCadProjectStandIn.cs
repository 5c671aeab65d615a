// Stand-in for the CAD integration module (Belmeza.cadProject), not part of this product's
// sources: its menu holds one entry naming the module. No business logic.
using Belmeza.Utility.ControlLib;

namespace Belmeza.cadProject
{
    public partial class cCadProjectStandIn : ICadProject
    {
        #region methods

        public cDwToolStripMenuItem createUstnMenu()
        {
            cDwToolStripMenuItem mmi = new cDwToolStripMenuItem();
            mmi.Name = "mmiUstn";
            mmi.Text = "CAD (stand-in)";
            mmi.Enabled = false;
            return mmi;
        }

        #endregion
    }
}
