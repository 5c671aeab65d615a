// Stand-in for the user module's connector (Belmeza.User.cUserConnect), not part of this product's
// sources: hands out the stand-in.
namespace Belmeza.User
{
    public static partial class cUserConnect
    {
        public static IUser iUser { get; } = new cUserStandIn();
    }
}
