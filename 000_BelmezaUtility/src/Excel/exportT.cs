namespace Belmeza.Utility.Excel
{
    /// <summary>
    /// Identifies an Excel export (the list it belongs to). The code also casts plain numbers to
    /// it, e.g. (exportT)78 for the event validation attribute summary.
    /// </summary>
    public enum exportT
    {
        /// <summary>usage list of an attribute type (attribute administration)</summary>
        attributeTypeValue = 1
    }
}
