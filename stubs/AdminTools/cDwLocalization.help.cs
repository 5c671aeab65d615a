// Stand-in for the separate admin tools of the localization (language and alternate text
// administration), not part of this product's sources: each shows a window naming the tool.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Utility.Basics
{
    public partial class cDwLocalization
    {
        public void openLanguageAdmin(IWin32Window owner)
        {
            cStandIn.showToolForm(owner, "Languages");
        }

        public void openAlternateTextAdmin(IWin32Window owner)
        {
            cStandIn.showToolForm(owner, "Alternate texts");
        }
    }
}
