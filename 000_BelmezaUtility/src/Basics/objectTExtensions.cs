using System.Collections.Generic;

namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// Display names of the object types.
    /// </summary>
    public static class objectTExtensions
    {
        #region variables

        /// <summary>the names shown for the object types that own activities and events</summary>
        private static readonly Dictionary<objectT, string> _names = new Dictionary<objectT, string>
        {
            { objectT.project, "Projekt" },
            { objectT.Project, "Projekt" },
            { objectT.contract, "Vertrag" },
            { objectT.Contract, "Vertrag" },
            { objectT.service, "Service" },
            { objectT.Service, "Service" },
            { objectT.activity, "Einzelposition" },
            { objectT.activityGroup, "Einzelgruppe" },
        };

        #endregion

        #region methods

        /// <summary>
        /// The name of the object type shown to the user (its enum name where it has none).
        /// </summary>
        public static string name(this objectT ot)
        {
            return _names.TryGetValue(ot, out string name) ? name : ot.ToString();
        }

        #endregion
    }
}
