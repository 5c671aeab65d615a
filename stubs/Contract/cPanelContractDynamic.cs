// Stand-in for the contract module's dynamically created panel (Belmeza.Contract), not part of
// this product's sources.
namespace Belmeza.Contract
{
    public partial class cPanelContractDynamic : cPanelContract
    {
    }
}
