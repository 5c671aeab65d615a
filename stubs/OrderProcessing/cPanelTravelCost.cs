// Stand-in for the order-processing module's travel cost panel
// (Belmeza.OrderProcessing.Administration), not part of this product's sources: shows the module's
// name and that it was filled. No business logic.
using Belmeza.StandIn;

namespace Belmeza.OrderProcessing.Administration
{
    public partial class cPanelTravelCost : cStandInPanel, IPanelTravelCost
    {
        #region methods

        public cPanelTravelCost()
            : base("Travel cost", "mmiTravelCostPanelMain")
        {
        }

        public void init()
        {
            setInitialized();
        }

        public void fill()
        {
            showRecord("all");
        }

        #endregion
    }
}
