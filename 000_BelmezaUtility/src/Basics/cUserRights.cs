using System.Data.OleDb;
using Belmeza.Database;
using Belmeza.Licence;

namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// The rights of a user, read from table tUserRight (rightId, rights as rightsT flags), and
    /// the licences, asked of the licence server.
    /// </summary>
    public partial class cUserRights : IUserRights
    {
        #region Fields

        private readonly cWhDb _db;
        private readonly string _userName;

        #endregion Fields

        #region Constructor

        public cUserRights(cWhDb db, string userName)
        {
            _db = db;
            _userName = userName;
        }

        #endregion Constructor

        #region IUserRights

        public bool checkLic(licenseT lic) => cLicenseServer.checkLic(_userName, lic);

        public bool checkSiteLic(licenseT lic) => cLicenseServer.checkSiteLic(lic);

        public bool noLic => !cLicenseServer.hasUserLicense(_userName);

        public bool hasLicPanelAddress => checkLic(licenseT.dw_address);

        public bool hasUserRight(int rightId, rightsT level)
        {
            object rights = _db.dLookupSQL("SELECT rights FROM tUserRight WHERE userName = ? AND rightId = ?", new[] {
                new OleDbParameter("userName", OleDbType.VarWChar, 50) { Value = _userName },
                new OleDbParameter("rightId", OleDbType.Integer) { Value = rightId } }, 0);
            return ((rightsT)(int)rights & level) == level;
        }

        #endregion IUserRights
    }
}
