// Stand-in for the data contract of the vendor's tutorial web service (Belmeza.WcfService):
// a licence-dependent condition sent with a search.
namespace Belmeza.WcfService
{
    public class OverrideCondition
    {
        public string code { get; set; }
        public string condition { get; set; }
    }
}
