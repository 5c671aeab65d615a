// Stand-in for the separate admin tool fUnitAdmin (Belmeza.Utility.Unit), not part of this product's
// sources: a window naming the tool; closing it answers Cancel. No business logic.
using System.Drawing;
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Utility.Unit
{
    public class fUnitAdmin : Form
    {
        public fUnitAdmin()
        {
            Text = "Units";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(360, 140);
            cStandIn.addLabel(this, Text);
        }
    }
}
