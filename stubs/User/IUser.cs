// Interface of the user module's connector (Belmeza.User), not part of this product's sources:
// what the portal asks of the module.
using System;

namespace Belmeza.User
{
    public partial interface IUser
    {
        void getUserLocation(out string description, out DateTime endDoNotDisturb, bool refresh);
    }
}
