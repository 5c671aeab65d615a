using System.Data;

namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// Copies the translations of objects to their copies when the copies are saved: pairs are
    /// collected with add, the table is saved between beforeUpdate and afterUpdate (new rows get
    /// their database ids), and copy writes the translations.
    /// </summary>
    public interface ITranslationCopy
    {
        void add(localizationTextT textType, int sourceId, int targetId);

        void beforeUpdate(localizationTextT textType, DataTable table);

        void afterUpdate();

        void copy();
    }
}
