// Stand-in for the data contract of the vendor's tutorial web service (Belmeza.WcfService):
// the kinds of lists the service hands out.
namespace Belmeza.WcfService
{
    public enum xmlListT
    {
        configLogin,
        tutorials
    }
}
