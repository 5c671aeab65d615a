namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// The keys of the per-user settings in table tSettings (column setting).
    /// </summary>
    public enum settingT
    {
        ACTIVE_PROJECT_NEEDS_LICENSE = 1,
        BelvaliaNews = 2,
        ContactTypeSuffixOption = 3,
        DW_PORTAL_INFO_LINKS_READ_WRITE = 4,
        g_reminder_disabled = 5,
        large_icons = 6,
        newsOnStart = 10,
        noDualScreenOptimization = 11,
        portalContactDisplay = 12,
        portalPanelLeftKomprimiert = 13,
        portalPanelRight = 14,
        portal_boothAttrCode = 15,
        portal_contactTypeCodeBuildingSelvelin1 = 16,
        portal_contactTypeCodeBuildingSelvelin2 = 17,
        portal_customProjectQuery = 65,
        portal_floorFooter = 18,
        portal_floorFooterBackgroundColor = 19,
        portal_floorFooterTextColor = 20,
        // the logo strip reads under these names what the portal settings dialog writes
        logoBackColor = portal_floorFooterBackgroundColor,
        logoHeight = portal_floorFooter,
        logoOutOfOfficeColor = portal_floorFooterTextColor,
        portal_floorSizeAttrCode = 21,
        portal_hallAttrCode = 22,
        portal_showPostItAppTypeEnd = 23,
        portal_showPostItAppTypeEndBuilding = 24,
        portal_showPostItAppTypeStart = 25,
        portal_showPostItAppTypeStartBuilding = 26,
        portal_showPostItAppTypeStartConstr = 27,
        seed_file_path = 28,
        showReminderPortal = 29,
        tutorial_file_path = 30,
        tutorial_http_login = 31,
        newsConfigAddress = 66,
    }
}
