using Acme.Gui.Interfaces;

namespace Survival.Windows
{
    /// <summary>
    /// Панель окна рюкзака.
    /// </summary>
    public interface IBackpack : IHud
    {
    }
}
