// Namespace Belmeza.Utility.Collections: imported by the portal's right panel; it holds no type the
// program uses yet.
namespace Belmeza.Utility.Collections
{
}
