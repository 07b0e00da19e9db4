// Заглушка библиотеки Acme.Gui: сигналы открытия окна, без параметра и с параметром.
using Zenject;

namespace Acme.Gui.Signals
{
    /// <summary>
    /// Открытие окна T.
    /// </summary>
    public class OpenSignal<T> : Signal
    {
    }

    /// <summary>
    /// Открытие окна T с параметром P.
    /// </summary>
    public class OpenSignal<T, P> : Signal<P>
    {
    }
}
