// Stand-in for the cost module's connector (Belmeza.Cost.cCostConnect), not part of this product's
// sources: hands out the stand-in panels.
namespace Belmeza.Cost
{
    public static partial class cCostConnect
    {
        public static ICost iCost { get; } = new cCostStandIn();
    }
}
