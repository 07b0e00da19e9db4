using Acme.Gui.Controllers;

namespace Survival.Windows
{
    /// <summary>
    /// Предупреждение о голоде или жажде.
    /// </summary>
    public class ThirstHungerAlertManager : WindowManager
    {
    }
}
