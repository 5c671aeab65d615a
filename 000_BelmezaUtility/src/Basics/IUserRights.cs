namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// The rights and licences of the current user.
    /// </summary>
    public partial interface IUserRights
    {
        /// <summary>Whether the user holds the licence (any of the OR-ed flags).</summary>
        bool checkLic(licenseT lic);

        /// <summary>Whether the site holds the licence (any of the OR-ed flags).</summary>
        bool checkSiteLic(licenseT lic);

        /// <summary>Whether the user holds no licence of their own.</summary>
        bool noLic { get; }

        /// <summary>Whether the user is licensed for the address panel.</summary>
        bool hasLicPanelAddress { get; }

        /// <summary>Whether the user holds the right at the level asked.</summary>
        bool hasUserRight(int rightId, rightsT level);
    }
}
