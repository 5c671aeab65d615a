// Stand-in for the building module's dynamically created panel (Belmeza.Building), not part of
// this product's sources.
namespace Belmeza.Building
{
    public partial class cPanelBuildingDynamic : cPanelBuilding
    {
    }
}
