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

        /// <summary>A document from the template templateId (e.g. a Word letter to the current address).</summary>
        public cExcel(int templateId, targetT target)
        {
            throw new NotImplementedException("issue 5");
        }

        /// <summary>true: the template export takes the current project into account.</summary>
        public bool setProjectDep { get; set; }
    }
}
