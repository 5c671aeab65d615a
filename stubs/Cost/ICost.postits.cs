// Interface of the cost module's connector (Belmeza.Cost), not part of this product's sources:
// what the module hands to the portal's project post-its.
using System.Windows.Forms;
using Belmeza.Utility.Basics;

namespace Belmeza.Cost
{
    public partial interface ICost
    {
        void startFProjectCost(Control owner, int projectId, Tristate mode);
    }
}
