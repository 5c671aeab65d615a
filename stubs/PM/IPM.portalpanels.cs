// Interface of the PM module's connector (Belmeza.PM), not part of this product's sources: the
// panel the module hands to the portal.
using Belmeza.Utility.ControlLib;

namespace Belmeza.PM
{
    public partial interface IPM
    {
        cDwPanelExternal createPanelPortalPM();
    }
}
