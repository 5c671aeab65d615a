// Stand-in for the licence module's current users panel (Belmeza.User.License.cPanelCurrentUserDynamic),
// not part of this product's sources: shows the module's name. No business logic.
using Belmeza.StandIn;
using Belmeza.Utility.ControlLib;

namespace Belmeza.User.License
{
    public class cPanelCurrentUserDynamic : cStandInPanelExternal
    {
        private cPanelCurrentUserDynamic() : base("Current users", "mmCurrentUser") { }

        public static cDwPanelExternal createPanelPortalCurrentUser()
        {
            return new cPanelCurrentUserDynamic();
        }

        public override void init(params object[] o)
        {
            base.init(o);
            setInitialized();
        }
    }
}
