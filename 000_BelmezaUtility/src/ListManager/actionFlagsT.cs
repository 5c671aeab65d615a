using System;

namespace Belmeza.Utility.ListManager
{
    /// <summary>
    /// How a link of the link list is opened and shown (column actionFlags of tDwLinkList).
    /// </summary>
    [Flags]
    public enum actionFlagsT
    {
        diaShow = 1,
        diaHide = 2,
        showExtern = 4,
        showIntern = 8,
        startDirectly = 16,
        showFilename = 32,
        showInPortal = 64,
        hideInPortal = 128
    }
}
