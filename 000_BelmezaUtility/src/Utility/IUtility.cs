using Belmeza.Utility.Basics;

namespace Belmeza.Utility
{
    /// <summary>
    /// Functions of the utility module that other parts call through cUtilityConnect.
    /// </summary>
    public interface IUtility
    {
        int createFileLink(sIdOt parentItem, string name, string fileName, string fileNameOriginal, string description,
            string keywords, string info, int actionFlags, cUtilityBaseConnect.createLinkActionT mode, out string newItemRef);
    }
}
