using System.Data;
using Belmeza.Database;

namespace Belmeza.Utility.Basics
{
    public partial interface ILocalization
    {
        /// <summary>Writes the translation of the text textField of the objects (ids in idColumn) into targetColumn.</summary>
        void translateColumn(localizationTextT textType, string textField, DataTable table, string idColumn, string targetColumn);

        /// <summary>Carries out the translation requests for all rows of their tables.</summary>
        void translateColumn(params cTranslationRequest[] requests);

        /// <summary>Carries out the translation requests for the rows given.</summary>
        void translateColumn(DataRow[] rows, params cTranslationRequest[] requests);

        /// <summary>A new copier of translations from objects to their copies.</summary>
        ITranslationCopy getTranslationCopy(cWhDb db);
    }
}
