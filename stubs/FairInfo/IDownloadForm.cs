// Interface of the event module's FairInfo download (Belmeza.Event.FairInfo), not part of this
// product's sources: the status bar of the form a download reports to.
using System.Windows.Forms;

namespace Belmeza.Event.FairInfo
{
    public interface IDownloadForm
    {
        ToolStripStatusLabel lblStatus { get; }
        ToolStripProgressBar statusBar { get; }
    }
}
