// Stand-in for the Activity module's connector (Belmeza.Activity.cActivityConnect), not part of
// this product's sources: hands out the stand-in panels.
namespace Belmeza.Activity
{
    public static partial class cActivityConnect
    {
        public static IActivity iActivity { get; } = new cActivityStandIn();
    }
}
