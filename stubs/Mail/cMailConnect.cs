// Stand-in for the mail module's connector (Belmeza.Mail.cMailConnect), not part of this product's
// sources: hands out the stand-in panels.
namespace Belmeza.Mail
{
    public static partial class cMailConnect
    {
        public static IMail iMail { get; } = new cMailStandIn();
    }
}
