// Namespace Belmeza.Data: two portal post-its (postItProjectBuilding3, postItProjectCustom) import it
// and name cDatabaseSchemaProvider in an alias they never use; the class has no member the program
// calls.
namespace Belmeza.Data
{
    /// <summary>
    /// Provider of the database schema; no member is called by the program.
    /// </summary>
    public static class cDatabaseSchemaProvider
    {
    }
}
