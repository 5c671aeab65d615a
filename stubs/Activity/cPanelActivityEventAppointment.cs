// Stand-in for the Activity module's event panel for appointments and recalls (Belmeza.Activity.Event,
// cPanelActivityEventAppointment), not part of this product's sources. It shows the module's name and the
// event it was last asked to show; it holds no business logic.
namespace Belmeza.Activity.Event
{
    /// <summary>
    /// Stand-in panel for appointments and recalls.
    /// </summary>
    public class cPanelActivityEventAppointment : cPanelActivityEventBase
    {
    }
}
