// Namespace of the TimeControl module's portal panels (Belmeza.TimeControl.PortalPanel), not part
// of this product's sources: the portal imports it, but uses none of its types.
namespace Belmeza.TimeControl.PortalPanel
{
}
