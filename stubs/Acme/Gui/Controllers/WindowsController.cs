// Заглушка библиотеки Acme.Gui: открывает окна поверх HUD и возвращает HUD после закрытия.
using System.Linq;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using UnityEngine;

namespace Acme.Gui.Controllers
{
    /// <summary>
    /// Контроллер окон.
    /// </summary>
    public class WindowsController
    {
        private readonly WindowManager[] _windows;
        private IHud[] _huds;

        public WindowsController(params WindowManager[] windows)
        {
            _windows = windows;
        }

        /// <summary>
        /// Открытое окно или null, если на экране HUD.
        /// </summary>
        public WindowManager Opened { get; private set; }

        /// <summary>
        /// Параметр открытого окна.
        /// </summary>
        public object Parameter { get; private set; }

        /// <summary>
        /// Привязывает панели HUD и включает их.
        /// </summary>
        public void ShowHud(Transform parent, params IHud[] huds)
        {
            _huds = huds;
            foreach (var hud in huds)
            {
                hud.Attach(parent);
                hud.Listen();
            }
        }

        public OpenSignal<T> Window<T>() where T : WindowManager
        {
            var window = _windows.OfType<T>().First();
            var signal = new OpenSignal<T>();
            signal.Listen(() => Open(window, null));
            return signal;
        }

        public OpenSignal<T, P> Window<T, P>() where T : WindowManager
        {
            var window = _windows.OfType<T>().First();
            var signal = new OpenSignal<T, P>();
            signal.Listen(parameter => Open(window, parameter));
            return signal;
        }

        /// <summary>
        /// Закрытие открытого окна: кнопка «назад» игрока.
        /// </summary>
        public void Close()
        {
            if (Opened == null)
            {
                return;
            }

            Opened.Close();
            Opened = null;
            Parameter = null;
            foreach (var hud in _huds)
            {
                hud.Listen();
            }
        }

        private void Open(WindowManager window, object parameter)
        {
            if (Opened == null)
            {
                foreach (var hud in _huds)
                {
                    hud.Unlisten();
                }
            }
            else
            {
                Opened.Close();
            }

            Opened = window;
            Parameter = parameter;
            window.Open(parameter);
        }
    }
}
