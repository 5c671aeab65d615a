// Stand-in for the Octacad connector (Belmeza.Project.Octacad.cOctacadConnect), not part of this
// product's sources. No business logic.
namespace Belmeza.Project.Octacad
{
    public static partial class cOctacadConnect
    {
        /// <summary>Whether Octacad is used: its module is not part of this product.</summary>
        public static bool useOctacad => false;
    }
}
