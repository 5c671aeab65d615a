namespace Belmeza.Utility.Archive
{
    /// <summary>
    /// The translations taken over by an import; they follow their rows once the rows are saved.
    /// </summary>
    public interface ITranslationExchange
    {
        /// <summary>Moves the imported translations from the rows' temporary ids to their saved ids.</summary>
        void changeRowIdsAfterSave();
    }
}
