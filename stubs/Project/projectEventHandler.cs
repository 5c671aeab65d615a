// Stand-in for the project module's project event delegate (Belmeza.Project), not part of this
// product's sources.
namespace Belmeza.Project
{
    public delegate void projectEventHandler(object sender, projectEventArgs e);
}
