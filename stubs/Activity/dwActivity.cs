// Namespace of the Activity module's core (Belmeza.Activity.dwActivity), not part of this product's
// sources: the portal imports it, but uses none of its types.
namespace Belmeza.Activity.dwActivity
{
}
