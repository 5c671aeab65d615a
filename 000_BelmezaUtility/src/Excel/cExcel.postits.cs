using System;

namespace Belmeza.Utility.Excel
{
    public partial class cExcel
    {
        /// <summary>What a template export creates.</summary>
        public enum targetT
        {
            WordTemplate
        }

        /// <summary>
        /// A document from the template templateId (e.g. a Word letter to the current address). The
        /// word processor is an outside program not available here: the caller shows this as its error.
        /// </summary>
        public cExcel(int templateId, targetT target)
        {
            throw new NotSupportedException(target + " " + templateId + ": the word processor is not available");
        }

        /// <summary>true: the template export takes the current project into account.</summary>
        public bool setProjectDep { get; set; }
    }
}
