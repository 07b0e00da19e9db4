using Acme.Gui.Controllers;

namespace Survival.Windows
{
    /// <summary>
    /// Окно рецептов.
    /// </summary>
    public class CraftingManager : WindowManager
    {
    }
}
