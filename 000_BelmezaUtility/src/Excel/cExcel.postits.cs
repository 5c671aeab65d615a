using System.Windows.Forms;

namespace Belmeza.Utility.Excel
{
    public partial class cExcel
    {
        /// <summary>What a template export creates.</summary>
        public enum targetT
        {
            WordTemplate
        }

        #region variables

        private readonly int _templateId = -1;
        private readonly targetT? _target;

        #endregion

        /// <summary>
        /// A document from the template templateId (e.g. a Word letter to the current address).
        /// </summary>
        public cExcel(int templateId, targetT target)
        {
            _templateId = templateId;
            _target = target;
        }

        /// <summary>true: the template export takes the current project into account.</summary>
        public bool setProjectDep { get; set; }

        /// <summary>
        /// A template export hands the template, the document's name and the current address (and
        /// project, with setProjectDep) to the word processor; false for a table export.
        /// </summary>
        private bool exportTemplate(IWin32Window owner)
        {
            if (_target != targetT.WordTemplate) return false;
            cWordProcessor.createDocument(owner, _templateId, xlFileName, dw.context.companyId, dw.context.personId,
                setProjectDep ? dw.context.projectId : -1);
            return true;
        }
    }
}
