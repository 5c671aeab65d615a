// Stand-in for the Activity module's event panel for reminders (Belmeza.Activity.Event,
// cPanelActivityEventReminder), not part of this product's sources. It shows the module's name and the
// event it was last asked to show; it holds no business logic.
namespace Belmeza.Activity.Event
{
    /// <summary>
    /// Stand-in panel for reminders.
    /// </summary>
    public class cPanelActivityEventReminder : cPanelActivityEventBase
    {
    }
}
