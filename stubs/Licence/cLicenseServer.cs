// Stand-in for the licence server of the product, which can't be had here. It always refuses:
// no user or site holds any licence. Nothing (setting, start, key or class) lets a check pass.
using Belmeza.Utility.Basics;

namespace Belmeza.Licence
{
    /// <summary>
    /// The licence server stand-in: every licence check is refused.
    /// </summary>
    public static class cLicenseServer
    {
        /// <summary>Whether the user holds the licence: never.</summary>
        public static bool checkLic(string userName, licenseT lic) => false;

        /// <summary>Whether the site holds the licence: never.</summary>
        public static bool checkSiteLic(licenseT lic) => false;

        /// <summary>Whether the user holds any licence of their own: never.</summary>
        public static bool hasUserLicense(string userName) => false;
    }
}
