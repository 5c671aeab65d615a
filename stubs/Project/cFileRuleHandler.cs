// Stand-in for the project module's file rule handler (Belmeza.Project.cFileRuleHandler), not part
// of this product's sources: holds the project and the source file the rules are evaluated for.
// No business logic.
using System;
using System.IO;

namespace Belmeza.Project
{
    public class cFileRuleHandler : IDisposable
    {
        public cFileRuleHandler(int projectId)
        {
            this.projectId = projectId;
        }

        /// <summary>the project the file rules belong to</summary>
        public int projectId { get; }

        /// <summary>the file the rules are evaluated for</summary>
        public FileInfo fiSource { get; set; }

        public void Dispose()
        {
            fiSource = null;
        }
    }
}
