using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Observer;
using Observer.Interfaces;
using Save.Models;
using Spreadsheets.Stepables;
using Survival.Controllers;
using Survival.Models;
using Survival.Signals;
using Things.Models;

namespace Survival.Windows.Panels
{
    /// <summary>
    /// Класс управления событиями при низких показателях игрока.
    /// </summary>
    public class LowStatusManager : IStepable, Zenject.IInitializable
    {
        /// <summary>
        /// Класс, переданный в конструкторе.
        /// </summary>
        private readonly Transitions _transitions;

        /// <summary>
        /// Класс, переданный в конструкторе.
        /// </summary>
        private readonly PlayerStatus _statusPlayer;

        /// <summary>
        /// Сигнал плавания.
        /// </summary>
        private readonly Swimming _onSwimming;
        
        /// <summary>
        /// Сигнал сообщений о событиях.
        /// </summary>
        private readonly EventMessage _eventMessage;

        /// <summary>
        /// Класс управляющий игроком.
        /// </summary>
        private readonly PlayerManager _playerManager;

        /// <summary>
        /// Параметры сообщений о событиях.
        /// </summary>
        private readonly EventParams _eventParams;

        /// <summary>
        /// Сигнал использования интерактивного элемента, в данном случае пища и вода.
        /// </summary>
        private readonly Consume _onConsume;

        /// <summary>
        /// Доступ к наблюдаемым значениям.
        /// </summary>
        private readonly ObserverManager _observerManager;

        /// <summary>
        /// Находится ли игрок в воде.
        /// </summary>
        private bool _isSwim;

        /// <summary>
        /// Показано ли сообщение о нулевом показателе.
        /// </summary>
        private bool _isShow;
        
        /// <summary>
        /// Параметры событий.
        /// </summary>
        private Param[] _params;
        
        /// <summary>
        /// Класс, хранящий данные игрока.
        /// </summary>
        private PlayerJson _player;
        
        /// <summary>
        /// Используется ли активность с удержанием.
        /// </summary>
        private IObserver<bool> _isUseActivityLerp;

        /// <summary>
        /// Конструктор.
        /// </summary>
        public LowStatusManager(Transitions transitions, PlayerStatus statusPlayer, Swimming onSwimming, PlayerManager playerManager, EventParams eventParams, EventMessage eventMessage,
            Consume onConsume, ObserverManager observerManager)
        {
            _transitions = transitions;
            _statusPlayer = statusPlayer;
            _onSwimming = onSwimming;
            _playerManager = playerManager;
            _eventParams = eventParams;
            _eventMessage = eventMessage;
            _onConsume = onConsume;
            _observerManager = observerManager;
            // This reads the observable that HudControlsManager registers as "UseActivityLerp".
            // The name must match exactly.
            _isUseActivityLerp = _observerManager.GetObserver<bool>("UseActivityLerp");

            // These subscriptions are made in the constructor and never removed. The swimming
            // lambda could not be unsubscribed anyway.
            _onConsume.Listen(CheckStatusOnConsume);
            _onSwimming.Listen(b => { _isSwim = b; });
        }

        /// <summary>
        /// Свойство.
        /// </summary>
        public bool IsPaused { get; private set; }

        /// <summary>
        /// Обязательный метод интерфейса- шаг.
        /// </summary>
        public void Step()
        {
            // Zero checks and threshold messages run every step, before the early return below, so
            // they work even when the alert windows are skipped.
            CheckStatusFor0(_statusPlayer.Hunger);
            CheckStatusFor0(_statusPlayer.Thirst);
            
            CheckStatusForEvents(_statusPlayer.Hunger);
            CheckStatusForEvents(_statusPlayer.Thirst);
            
            // Alert windows open only while the tutorial is not done, the player is not swimming
            // and no hold activity is in use.
            if (_player.IsDoneTutorial || _isSwim || _isUseActivityLerp.Value)
            {
                return;
            }
            
            // CheckStatus advances CurrentAlertStep each time it fires, so the next alert is
            // compared against the next step's threshold.
            if (CheckStatus(_statusPlayer.Hunger))
            {
                _transitions.ThristHungerAlert.Fire(_statusPlayer.Hunger);
            }
            
            if (CheckStatus(_statusPlayer.Thirst))
            {
                _transitions.ThristHungerAlert.Fire(_statusPlayer.Thirst);
            }
            
            if (CheckStatus(_statusPlayer.Health))
            {
                _transitions.HpAlertManager.Fire();
            }
        }
        
        /// <summary>
        /// Реакция на использование.
        /// </summary>
        /// <param name="item">Предмет.</param>
        private void CheckStatusOnConsume(Item item)
        {
            if (item.OnConsume.Hunger > 0)
            {
                foreach (var param in _params)
                {
                    if (param.EventParam.Status == "Hunger")
                    {
                        // Item values are on a 0 to 100 scale, status values on 0 to 1. Example:
                        // hunger 0.2 and an item with Hunger 30 gives 0.5, so every hunger event
                        // below 0.5 is rearmed.
                        if (_statusPlayer.Hunger.Normalized() + (item.OnConsume.Hunger / 100f) > param.EventParam.Value)
                        {
                            param.IsHappen = false;
                        }
                    }
                }

                // Any hunger item ends the zero-hunger message and clears _isShow, so a zero
                // message can show again.
                _eventMessage.Fire("Hunger0", EventMessageType.Finish);
                _isShow = false;
            }
            
            if (item.OnConsume.Thirst > 0)
            {
                foreach (var param in _params)
                {
                    if (param.EventParam.Status == "Thirst")
                    {
                        if (_statusPlayer.Thirst.Normalized() + (item.OnConsume.Thirst / 100f) > param.EventParam.Value)
                        {
                            param.IsHappen = false;
                        }
                    }
                }

                _eventMessage.Fire("Thirst0", EventMessageType.Finish);
                _isShow = false;
            }
        }
        
        /// <summary>
        /// Проверка статуса.
        /// </summary>
        private bool CheckStatus(Status status)
        {
            if (status.Normalized() <= status.CurrentAlertNormilized())
            {
                status.CurrentAlertStep++;
                return true;
            }
            
            return false;
        }
        
        /// <summary>
        /// Проверка статуса для показа событий по порогам.
        /// </summary>
        private void CheckStatusForEvents(Status status)
        {
            foreach (var param in _params)
            {
                // At most one message per call: the first unfired param in array order whose
                // threshold the status has reached. IsHappen blocks repeats until consumption
                // rearms it.
                if (status.Uid == param.EventParam.Status && status.Normalized() <= param.EventParam.Value && !param.IsHappen)
                {
                    _eventMessage.Fire(string.Format("{0}{1}", param.EventParam.Status, param.EventParam.MessageKey), EventMessageType.Timer);
                    param.IsHappen = true;
                    return;
                }
            }
        }
        
        /// <summary>
        /// Проверка нулевого значения статуса.
        /// </summary>
        private void CheckStatusFor0(Status status)
        {
            // Only one zero message is shown at a time for both statuses. Hunger is checked first,
            // so with both at zero only hunger shows until something is consumed.
            if (_isShow)
                return;
                
            foreach (var param in _params)
            {
                if (status.Uid == param.EventParam.Status && status.Normalized() <= 0)
                {
                    // The key is the status name plus "0". This matches the "Hunger0" and
                    // "Thirst0" keys finished in CheckStatusOnConsume.
                    _eventMessage.Fire(string.Format("{0}0", param.EventParam.Status), EventMessageType.Start);
                    _isShow = true;
                    return;
                }
            }
        }
        
        /// <summary>
        /// Инициализация.
        /// </summary>
        public void Initialize()
        {
            // Step depends on _params and _player, so Initialize must run before the first Step.
            // Otherwise both are null.
            IsPaused = false;
            SetParams();
            _player = _playerManager.GetPlayerJson();
        }

        /// <summary>
        /// Установка параметров.
        /// </summary>
        private void SetParams()
        {
            // A fresh Param for each entry keeps the IsHappen flags in this manager instead of in
            // the shared EventParams.
            _params = new Param[_eventParams.Params.Length];
            for (int i = 0; i < _params.Length; i++)
            {
                _params[i] = new Param(_eventParams.Params[i]);
            }
        }
        
        /// <summary>
        /// Сигналы открытия окон предупреждений.
        /// </summary>
        public class Transitions
        {
            public Transitions(WindowsController window)
            {
                ThristHungerAlert = window.Window<ThirstHungerAlertManager, Status>();
                HpAlertManager = window.Window<HpAlertManager>();
            }

            /// <summary>
            /// The alert window receives the Status that crossed its threshold, either hunger or
            /// thirst.
            /// </summary>
            public readonly OpenSignal<ThirstHungerAlertManager, Status> ThristHungerAlert;
            
            /// <summary>
            /// Сигнал открытия предупреждения о здоровье.
            /// </summary>
            public readonly OpenSignal<HpAlertManager> HpAlertManager;
        }
        
        /// <summary>
        /// Класс параметра.
        /// </summary>
        private class Param
        {
            /// <summary>
            /// Идентификатор параметра.
            /// </summary>
            public readonly string Uid;

            /// <summary>
            /// Свойство.
            /// </summary>
            public readonly EventParams.EventMessageParam EventParam;
            
            /// <summary>
            /// Свойство.
            /// </summary>
            public bool IsHappen;
            
            /// <summary>
            /// Конструктор.
            /// </summary>
            /// <param name="eventParam">Параметры для сообщения события.</param>
            public Param(EventParams.EventMessageParam eventParam)
            {
                EventParam = eventParam;
                Uid = eventParam.Status + eventParam.Condition;
                IsHappen = false;
            }
        }
    }
}
