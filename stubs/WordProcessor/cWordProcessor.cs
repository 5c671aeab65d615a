// Stand-in for the word processor that the framework's template export (cExcel, target
// WordTemplate) hands a document to, an outside program not available here: shows a window naming
// the template and the address and project pushed to it.
using System.Windows.Forms;
using Belmeza.StandIn;

namespace Belmeza.Utility.Excel
{
    public static class cWordProcessor
    {
        /// <summary>
        /// Creates the document fileName from the template templateId for the address (company,
        /// person) and the project (-1: none).
        /// </summary>
        public static void createDocument(IWin32Window owner, int templateId, string fileName, int companyId, int personId, int projectId)
        {
            cStandIn.showToolForm(owner, "Word processor: " + fileName + " from template " + templateId + " (company " + companyId
                + ", person " + personId + (projectId == -1 ? "" : ", project " + projectId) + ")");
        }
    }
}
