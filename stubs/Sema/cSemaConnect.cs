// Stand-in for the Sema connector (Belmeza.Project.Sema.cSemaConnect), not part of this product's
// sources. No business logic.
namespace Belmeza.Project.Sema
{
    public static class cSemaConnect
    {
        /// <summary>Whether Sema is used: its module is not part of this product.</summary>
        public static bool useSema => false;
    }
}
