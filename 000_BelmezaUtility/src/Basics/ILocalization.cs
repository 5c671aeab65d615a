using System.Data;

namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// The translation of texts stored in the database into the user's language.
    /// </summary>
    public partial interface ILocalization
    {
        /// <summary>Replaces the names of the column's rows (found by the table's id column) by their translations.</summary>
        void translateColumn(localizationTextT textType, DataColumn nameColumn);
    }
}
