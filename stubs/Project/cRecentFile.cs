// Stand-in for the project module's recent file list (Belmeza.Project.cRecentFile), not part of
// this product's sources: only the change event the portal listens to. No business logic.
using System;

namespace Belmeza.Project
{
    public class cRecentFile
    {
        /// <summary>raised when the list of recently used files changes</summary>
        public static event EventHandler RecentFileListChanged;
    }
}
