// Namespace Belmeza.Utility.Db: imported by two portal post-its; it holds no type the program uses.
namespace Belmeza.Utility.Db
{
}
