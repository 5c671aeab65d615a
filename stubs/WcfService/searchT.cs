// Stand-in for the data contract of the vendor's tutorial web service (Belmeza.WcfService):
// the kinds of search the service runs.
namespace Belmeza.WcfService
{
    public enum searchT
    {
        pmByFieldValue
    }
}
