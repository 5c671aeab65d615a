// Namespace Belmeza.Main.Portal.Resources: imported by the news post-it; the portal's resource
// classes live in Belmeza.Main.Portal, so it holds no type the program uses.
namespace Belmeza.Main.Portal.Resources
{
}
