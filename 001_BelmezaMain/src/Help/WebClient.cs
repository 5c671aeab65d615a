using System.Net;
using Belmeza.Utility;
using Belmeza.Utility.Basics;

namespace Belmeza.Main.Help
{
    /// <summary>
    /// The web client of the news download: it fetches from the address kept in the setting
    /// newsConfigAddress (a file or an address on this network) in place of the one the code names;
    /// with no address set, the download fails as without connection.
    /// </summary>
    internal class WebClient : System.Net.WebClient
    {
        public new void DownloadFile(string address, string fileName)
        {
            string configured = dw.dwSetting.s(settingT.newsConfigAddress);
            if (configured == "") throw new WebException("no news address set (setting newsConfigAddress)");
            base.DownloadFile(configured, fileName);
        }
    }
}
