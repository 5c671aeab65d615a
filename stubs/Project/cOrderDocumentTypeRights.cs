// Stand-in for the order-processing document type rights (Belmeza.Project), not part of this
// product's sources: every answer comes from the licence check, which stays in force.
using Belmeza.Utility;
using Belmeza.Utility.Basics;

namespace Belmeza.Project
{
    /// <summary>
    /// Which order documents the site is licensed for.
    /// </summary>
    public static partial class cOrderDocumentTypeRights
    {
        #region methods

        /// <summary>orders may be written</summary>
        public static bool hasOrderLicense => dw.checkLic(licenseT.dw_order_processing_license);

        /// <summary>purchases may be written</summary>
        public static bool hasPurchaseLicense => dw.checkLic(licenseT.dw_order_processing_license);

        #endregion
    }
}
