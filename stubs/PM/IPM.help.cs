// Interface of the PM module's connector (Belmeza.PM), not part of this product's sources: showing
// a process manual entry in the portal (help menu "show tutorials").
using Belmeza.Utility.Basics;

namespace Belmeza.PM
{
    public partial interface IPM
    {
        void showPMinPortal(sIdOt pmItem);
    }
}
