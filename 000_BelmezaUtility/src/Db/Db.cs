// Namespace Belmeza.Db: imported by the portal's data sets and the event validation's attribute
// panel; it holds no type the program uses.
namespace Belmeza.Db
{
}
