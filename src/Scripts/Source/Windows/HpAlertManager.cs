using Acme.Gui.Controllers;

namespace Survival.Windows
{
    /// <summary>
    /// Предупреждение о здоровье.
    /// </summary>
    public class HpAlertManager : WindowManager
    {
    }
}
