// Stand-in for the user module (Belmeza.User), not part of this product's sources: the user's
// location and do-not-disturb state live in that module; the stand-in knows none.
using System;

namespace Belmeza.User
{
    public partial class cUserStandIn : IUser
    {
        /// <summary>
        /// The user's location text and the end of do-not-disturb: the stand-in has no location
        /// ("") and no do-not-disturb (DateTime.MinValue).
        /// </summary>
        public void getUserLocation(out string description, out DateTime endDoNotDisturb, bool refresh)
        {
            description = "";
            endDoNotDisturb = DateTime.MinValue;
        }
    }
}
