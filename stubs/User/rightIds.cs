// Stand-in for the user module's right numbers (Belmeza.User.rightIds), not part of this product's
// sources: the ids of table tUserRight that the portal asks for.
namespace Belmeza.User
{
    public static class rightIds
    {
        /// <summary>edit the portal logo and its settings</summary>
        public const int Logo = 5003;
    }
}
