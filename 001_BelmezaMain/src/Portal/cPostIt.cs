namespace Belmeza.Main.Portal
{
    /// <summary>
    /// The kinds of project post-its the portal's project list can show. The user's choice is value 1
    /// of setting portal_customProjectQuery (tSettings.vInt, setting 65); for sqlQuery the chosen
    /// tPortalPostItQuery id is its value 2 (vString2).
    /// </summary>
    internal static class cPostIt
    {
        /// <summary>Same numbers as cPortalProjectDs.projectDisplayT.</summary>
        internal enum targetT
        {
            none = 0,
            eventPostIt = 1,
            buildingByProject = 2,
            eventNoLogo = 3,
            buildingNoLogo = 4,
            buildingSelvelin = 5,
            sqlQuery = 6
        }
    }
}
