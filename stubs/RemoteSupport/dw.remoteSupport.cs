// Stand-in for the remote support program that dw.runTeamviewer starts: it is not installed here,
// so the check answers false and a start only says so.
using Belmeza.Utility.Basics;

namespace Belmeza.Utility
{
    public static partial class dw
    {
        /// <summary>
        /// checkOnly: whether remote support is installed; else starts it. Returns whether it is
        /// installed: never here.
        /// </summary>
        public static bool runTeamviewer(bool checkOnly)
        {
            if (!checkOnly)
                cDwMsg.info("Remote support is not installed.");
            return false;
        }
    }
}
