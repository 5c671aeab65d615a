// Namespace Belmeza.Basics.ControlLib: imported by the portal's left panel; it holds no type the
// program uses yet.
namespace Belmeza.Basics.ControlLib
{
}
