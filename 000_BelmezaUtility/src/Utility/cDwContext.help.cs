/*
 * Holds what the context currently has selected, as ids where -1 and sIdOt.Empty mean nothing is
 * selected. The project comes from a stack of pushed project ids, so it falls back to the one
 * pushed before once the top is popped. The person can only be set together with its company,
 * through setPersonId.
 */
using Belmeza.Utility.Basics;

namespace Belmeza.Utility
{
    public partial class cDwContext
    {
        #region properties

        /// <summary>The current project: the last pushed one, -1 for none.</summary>
        public int projectId => _projectIds.Count > 0 ? _projectIds.Peek() : -1;

        /// <summary>
        /// Every id starts at -1, so callers test for -1, not 0, to see that nothing is selected.
        /// </summary>
        public int productId { get; set; } = -1;
        public int assetSNId { get; set; } = -1;
        public int companyId { get; set; } = -1;
        /// <summary>The current person of the current company (setPersonId).</summary>
        public int personId { get; private set; } = -1;
        public int eventId { get; set; } = -1;
        public int transportId { get; set; } = -1;
        public int cartId { get; set; } = -1;
        public int scRevisionId { get; set; } = -1;
        public int buildId { get; set; } = -1;
        public int contractId { get; set; } = -1;
        public int serviceId { get; set; } = -1;
        public int pmId { get; set; } = -1;
        public int mpPersonId { get; set; } = -1;
        public int mpHotelId { get; set; } = -1;
        public sIdOt activityGroup { get; set; } = sIdOt.Empty;
        public sIdOt activityGroupEvent { get; set; } = sIdOt.Empty;
        public sIdOt activity { get; set; } = sIdOt.Empty;
        public sIdOt activityEvent { get; set; } = sIdOt.Empty;
        public sIdOt activityMilestone { get; set; } = sIdOt.Empty;

        #endregion

        #region methods

        /// <summary>Makes the person of that company the current person.</summary>
        public void setPersonId(int companyId, int personId)
        {
            // companyId also has a public setter that leaves personId alone, so this method is the
            // only path that updates both together.
            this.companyId = companyId;
            this.personId = personId;
        }

        #endregion
    }
}
