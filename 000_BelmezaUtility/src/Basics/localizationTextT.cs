namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// The kinds of translated texts in table tLocalization (column textType).
    /// </summary>
    public enum localizationTextT
    {
        AddressContactType = 1,
        All_vUserPortalProgram = 2,
        Portalprogramcaption = 3,
        ProjectInfoTurnOverStatus = 4,
        ProjectType = 5,
        TypeItem = 6,
        addrContactType = AddressContactType,
        portalDynFilterForms = 7,
        AttributeCategory = 8,
        AttributeType = 9,
    }
}
