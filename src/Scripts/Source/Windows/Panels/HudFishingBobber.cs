using System;
using Acme.Gui.Interfaces;
using Statistics;
using Survival.Activities;
using Survival.Controllers;
using Survival.Signals;
using UnityEngine;

namespace Survival.Windows.Panels
{
    /// <summary>
    /// Класс управляющий рыбалкой.
    /// </summary>
    public class HudFishingBobber : IHud
    {
        /// <summary>
        /// Представление поплавка.
        /// </summary>
        private readonly UIFishingBobber _view;

        /// <summary>
        /// Соответствующий класс в Signals.
        /// </summary>
        private readonly Swimming _onSwimming;

        /// <summary>
        /// Соответствующий класс в Activities.
        /// </summary>
        private readonly Fishing _fishing;

        /// <summary>
        /// Флаг того что началась рыбалка. 
        /// </summary>
        bool _isFishing;

        /// <summary>
        /// Флаг начала первой рыбалки.
        /// </summary>
        bool _firstFishing;

        /// <summary>
        /// Класс аккумулирующий данные об игроке.
        /// </summary>
        Save.Models.PlayerJson _playerJson;

        /// <summary>
        /// Вызывается при нажатии с его результатом.
        /// </summary>
        public Action<bool> OnClickAction = a =>
        {
            // Default no-op handlers, so Invoke works even when no caller has assigned one.
            return;
        };
        /// <summary>
        /// Вызывается при поимке с её результатом.
        /// </summary>
        public Action<bool> OnCatchAction = a =>
        {
            return;
        };

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="view">UIFishingBobber.</param>
        /// <param name="onSwimming">Swimming</param>
        /// <param name="statisticsManager">StatisticsManager</param>
        public HudFishingBobber(UIFishingBobber view, Swimming onSwimming, StatisticsManager statisticsManager)
        {
            _view = view;
            _onSwimming = onSwimming;
            // A player with fewer than two fish caught gets the first-fishing animation.
            if (statisticsManager.Get("player.fishCaught") < 2)
            {
                _firstFishing = true;
            }
        }

        /// <summary>
        /// Уникальный Id класса 'FishingBobber'.
        /// </summary>
        public string Uid
        {
            get
            {
                return "FishingBobber";
            }
        }

        /// <summary>
        /// Синхронизирует UI-панель с рыбалкой и передает в нее транспрорм.
        /// </summary>
        /// <param name="parent">Transform события.</param>
        public void Attach(Transform parent)
        {
            _view.Attach(parent);
        }
        
        /// <summary>
        /// Отключает UIFishingBobber.
        /// </summary>
        public void Detach()
        {
            _view.Detach();
        }

        /// <summary>
        /// С помощью делегатов передаем их в UIFishingBobber.
        /// </summary>
        public void Listen()
        {
            _view.Listen(OnClick, OnCatch);
            _onSwimming.Listen(OnSwimming);
        }
        
        /// <summary>
        /// Проверка на плавание.
        /// </summary>
        void OnSwimming(bool isSwim)
        {
            // Only entering the water cancels fishing. Leaving it changes nothing.
            if (isSwim)
            {
                Deactivate();
            }
        }

        /// <summary>
        /// Деактивация.
        /// </summary>
        public void Deactivate()
        {
            _isFishing = false;
            _view.Deactivate();
        }

        /// <summary>
        /// Начало рыбалки.
        /// </summary>
        public void OnFishing()
        {
            // Repeated calls while a round is running are ignored, so the animation does not
            // restart.
            if (!_isFishing)
            {
                _isFishing = true;

                if (!_firstFishing)
                {
                    _view.Activate();
                    _view.StartAnimate();
                }
                else
                {
                    _view.Activate();
                    _view.FirstFishingAnimate();
                }
            }
        }
        
        /// <summary>
        /// Нажатие на поплавок.
        /// </summary>
        public void Act()
        {
            _view.OnClick();
        }
        
        /// <summary>
        /// Если у нас успешная рыбалка, то обнуляем начало первой рыбалки.
        /// </summary>
        void OnClick(bool result)
        {
            // A click ends the round whatever its result. The first-fishing flag clears only on
            // success, so failed attempts keep the first-fishing animation.
            _isFishing = false;
            OnClickAction.Invoke(result);
            if (result && _firstFishing)
            {
                _firstFishing = false;
            }
        }

        /// <summary>
        /// Определяем поймана или нет рыба.
        /// </summary>
        void OnCatch(bool caught)
        {
            OnCatchAction.Invoke(caught);
        }

        /// <summary>
        /// Отписка от сигналов.
        /// </summary>
        public void Unlisten()
        {
            // Fishing is deactivated before the subscriptions are removed, so the view does not
            // stay active after Unlisten.
            Deactivate();
            _view.Unlisten();
            _onSwimming.Unlisten(OnSwimming);
        }
    }
}
