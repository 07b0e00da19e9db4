using Acme.Gui.Interfaces;
using Survival.Signals;
using Survival.Views.Panels;
using UnityEngine;

namespace Survival.Windows.Panels
{
    /// <summary>
    /// Менеджер панели урона.
    /// </summary>
    public class HudDamageManager : IHud
    {
        private readonly UIHudDamagePanel _view;
        private readonly Damage _onDamage;
        private readonly DamageWithPosition _onZoneDamage;
        
        /// <summary>
        /// Tracks whether the handlers are subscribed, so Listen and Unlisten do not subscribe or
        /// remove them twice.
        /// </summary>
        private bool _listen;

        /// <summary>
        /// Конструктор.
        /// </summary>
        public HudDamageManager(UIHudDamagePanel view, Damage onDamage, DamageWithPosition onZoneDamage)
        {
            _view = view;
            _onDamage = onDamage;
            _onZoneDamage = onZoneDamage;
        }

        /// <summary>
        /// Свойство. Уникальный ID.
        /// </summary>
        public string Uid
        {
            get
            {
                return "Damage";
            }
        }

        /// <summary>
        /// Синхронизация панели урона.
        /// </summary>
        public void Attach(Transform parent)
        {
            _view.Attach(parent);
        }

        /// <summary>
        /// Открепление панели.
        /// </summary>
        public void Detach()
        {
            _view.Detach();
        }

        /// <summary>
        /// Получение из менеджера сигналов типа урона.
        /// </summary>
        public void Listen()
        {
            if (_listen == true)
            {
                return;
            }

            // Point damage and damage with a source position arrive on separate signals.
            _onDamage.Listen(OnDamage);
            _onZoneDamage.Listen(OnDamageZone);

            _listen = true;
        }

        /// <summary>
        /// Прекращение получения из менеджера сигналов типа урона.
        /// </summary>
        public void Unlisten()
        {
            if (_listen == false)
            {
                return;
            }

            _onDamage.Unlisten(OnDamage);
            _onZoneDamage.Unlisten(OnDamageZone);
            _listen = false;
        }

        /// <summary>
        /// Отображение панели урона с заложенными данными.
        /// </summary>
        private void OnDamage(string damage, int amount)
        {
            // The damage type string is ignored. Only the amount reaches the view.
            _view.OnDamage(amount);
        }

        /// <summary>
        /// Отображение урона с позицией источника.
        /// </summary>
        private void OnDamageZone(string damage, int amount, Vector3 position)
        {
            // The damage type is ignored here too. The position is passed to the view together
            // with the amount.
            _view.OnDamageZone(amount, position);
        }
    }
}
