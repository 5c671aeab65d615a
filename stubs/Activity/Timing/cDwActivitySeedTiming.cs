// Stand-in for the activity module's project time calculation (Belmeza.Activity.Timing), not part
// of this product's sources. No business logic: the real module recalculates the project's
// activity times after an appointment changed.
namespace Belmeza.Activity.Timing
{
    public static partial class cDwActivitySeedTiming
    {
        #region methods

        public static void calcProjectTimes(int projectId)
        {
            throw new System.NotImplementedException("project time calculation of the activity module (stand-in)");
        }

        #endregion
    }
}
