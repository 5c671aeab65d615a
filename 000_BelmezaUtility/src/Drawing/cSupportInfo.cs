/*
 * Builds the text of a support request from the system information text, then appends one line
 * with the database connection name and one line per attached screen.
 */
using System.Text;
using System.Windows.Forms;
using Belmeza.Utility.Info;

namespace Belmeza.Utility.Drawing
{
    /// <summary>
    /// The information a support request carries: the system and the screens.
    /// </summary>
    public static class cSupportInfo
    {
        #region methods

        public static string collectSupportInfo()
        {
            StringBuilder info = new StringBuilder(SchemaTypeExchange.systemInfo(true));
            info.AppendLine("database: " + dw.connectionName);
            foreach (Screen screen in Screen.AllScreens)
                info.AppendLine("screen: " + screen.DeviceName + " " + screen.Bounds.Width + "x" + screen.Bounds.Height + (screen.Primary ? " (primary)" : ""));
            return info.ToString();
        }

        #endregion
    }
}
