using Acme.Gui.Controllers;

namespace Survival.Windows
{
    /// <summary>
    /// Окно паузы.
    /// </summary>
    public class PauseManager : WindowManager
    {
    }
}
