// Заглушка библиотеки Acme.Gui: окно, которое открывает и закрывает WindowsController.
namespace Acme.Gui.Controllers
{
    /// <summary>
    /// Окно интерфейса.
    /// </summary>
    public abstract class WindowManager
    {
        public virtual void Open(object parameter)
        {
        }

        public virtual void Close()
        {
        }
    }
}
