namespace Belmeza.Utility.Appointments
{
    /// <summary>
    /// Appointments of the program.
    /// </summary>
    public partial class cAppointment
    {
        #region Delegates

        /// <summary>Called after appointments of the project changed.</summary>
        public delegate void dlgAppointmentChanged(int projectId);

        #endregion Delegates
    }
}
