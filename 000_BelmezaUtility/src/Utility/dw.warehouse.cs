using Belmeza.Database;
using Belmeza.Utility.Basics;

namespace Belmeza.Utility
{
    public static partial class dw
    {
        #region Properties

        /// <summary>The open main window, null while it is closed.</summary>
        public static IFWarehouseBase fmWarehouse { get; set; }

        /// <summary>The SpeedCalc database, null while the SpeedCalc module has none open.</summary>
        public static cWhDb scDb { get; set; }

        /// <summary>The project module's exchange with outside programs.</summary>
        public static IProjectCommunication projectCommunication { get; set; } = new Belmeza.Project.cProjectCommunication();

        #endregion Properties
    }
}
