// Stand-in for the event module's FairInfo download (Belmeza.Event.FairInfo.fUpdateFairInfo), not
// part of this product's sources: it names the module and the file it was given; nothing is
// downloaded. (It is reached only behind the fairInfo licence check.)
using System;
using System.Windows.Forms;
using Belmeza.StandIn;
using Belmeza.Utility.ControlLib;
using Belmeza.WcfService;

namespace Belmeza.Event.FairInfo
{
    public class fUpdateFairInfo
    {
        public class cDownLoadFairInfo
        {
            public static void initDwfiFile(cDwTextBox txtDwfiFile)
            {
                txtDwfiFile.Text = "";
            }

            public static void selectDwfiFile(cDwTextBox txtDwfiFile)
            {
                cStandIn.showToolForm(txtDwfiFile.FindForm(), "FairInfo file selection (" + txtDwfiFile.Text + ")");
            }

            public static void requestDwfiFile(IDownloadForm form, DwConnectClient client, string sessionToken, string dwfiFile, Action<bool> checkCancel)
            {
                form.lblStatus.Text = "FairInfo (stand-in): " + dwfiFile;
                checkCancel(true);
            }

            public static string requestDwfiInfo(string dwfiFile) => "FairInfo (stand-in): " + dwfiFile;
        }
    }
}
