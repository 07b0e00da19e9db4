// Заглушка библиотеки Acme.Gui: панель, которая привязывается к экрану и слушает сигналы.
using UnityEngine;

namespace Acme.Gui.Interfaces
{
    /// <summary>
    /// Панель интерфейса.
    /// </summary>
    public interface IHud
    {
        string Uid { get; }

        void Attach(Transform parent);

        void Detach();

        void Listen();

        void Unlisten();
    }
}
