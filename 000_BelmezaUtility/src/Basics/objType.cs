namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// The data types of attribute values (column dataType of the attribute type tables).
    /// </summary>
    public enum objType
    {
        AttrString = 0,
        AttrInt = 1,
        AttrReal = 2,
        AttrDateTime = 3,
    }
}
