using System;
using Survival.Views;

namespace Survival.Windows.Panels
{
    /// <summary>
    /// Представление поплавка.
    /// </summary>
    public class UIFishingBobber : UIPanel
    {
        private Action<bool> _onClick;
        private Action<bool> _onCatch;

        public bool IsActive { get; private set; }

        /// <summary>
        /// Запущенная анимация: "Start" или "FirstFishing".
        /// </summary>
        public string Animation { get; private set; }

        /// <summary>
        /// Клюёт ли рыба.
        /// </summary>
        public bool IsBiting { get; private set; }

        public void Listen(Action<bool> onClick, Action<bool> onCatch)
        {
            _onClick = onClick;
            _onCatch = onCatch;
        }

        public void Unlisten()
        {
            _onClick = null;
            _onCatch = null;
        }

        public void Activate()
        {
            IsActive = true;
        }

        public void Deactivate()
        {
            IsActive = false;
            IsBiting = false;
            Animation = null;
        }

        public void StartAnimate()
        {
            Animation = "Start";
        }

        public void FirstFishingAnimate()
        {
            Animation = "FirstFishing";
        }

        /// <summary>
        /// Момент анимации: рыба клюёт.
        /// </summary>
        public void Bite()
        {
            IsBiting = true;
        }

        /// <summary>
        /// Момент анимации: рыба сорвалась.
        /// </summary>
        public void Escape()
        {
            IsBiting = false;
        }

        /// <summary>
        /// Нажатие на поплавок: поймана рыба, если она клевала; поплавок убирается.
        /// </summary>
        public void OnClick()
        {
            var caught = IsBiting;
            Deactivate();
            _onClick?.Invoke(caught);
            _onCatch?.Invoke(caught);
        }
    }
}
