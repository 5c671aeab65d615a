using System;
using System.Text;
using System.Windows.Forms;

namespace Belmeza.Utility.Info
{
    /// <summary>
    /// Information exchanged with the vendor's servers.
    /// </summary>
    public static class SchemaTypeExchange
    {
        #region methods

        /// <summary>
        /// The client's system: program version, operating system, runtime, machine and (withUser)
        /// the user; one "name: value" line each.
        /// </summary>
        public static string systemInfo(bool withUser)
        {
            StringBuilder info = new StringBuilder();
            info.AppendLine("program: " + Application.ProductName + " " + Application.ProductVersion);
            info.AppendLine("os: " + Environment.OSVersion);
            info.AppendLine("clr: " + Environment.Version);
            info.AppendLine("machine: " + Environment.MachineName);
            if (withUser)
                info.AppendLine("user: " + Environment.UserDomainName + "\\" + Environment.UserName);
            return info.ToString();
        }

        #endregion
    }
}
