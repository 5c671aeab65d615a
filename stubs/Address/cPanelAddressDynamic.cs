// Stand-in for the address module's dynamically created panel (Belmeza.Address), not part of this
// product's sources.
namespace Belmeza.Address
{
    public partial class cPanelAddressDynamic : cPanelAddress
    {
    }
}
