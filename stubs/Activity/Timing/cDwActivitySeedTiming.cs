// Stand-in for the activity module's project time calculation (Belmeza.Activity.Timing), not part
// of this product's sources. No business logic: the real module recalculates the project's
// activity times after an appointment changed.
namespace Belmeza.Activity.Timing
{
    public static partial class cDwActivitySeedTiming
    {
        #region methods

        /// <summary>the project whose times were last asked to be recalculated, -1 before the first</summary>
        public static int lastProjectId { get; private set; } = -1;

        public static void calcProjectTimes(int projectId)
        {
            lastProjectId = projectId;
            Belmeza.Utility.Basics.cDwMsg.writeLine("activity module (stand-in): recalculate the times of project {0}", projectId);
        }

        #endregion
    }
}
