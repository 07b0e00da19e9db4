/*
 * Drives the in-game HUD controls panel. It wires the view's buttons to screen-opening signals,
 * chooses each frame which player activity the action button stands for, and runs a timed ad offer
 * for the "Dublon" special item. Listen and Unlisten mark the panel's active period, and the
 * _listen flag guards both so repeated calls do nothing; Unlisten also reports to analytics how
 * long the panel was listened for. Step is meant to be called every frame. It ticks the offer
 * countdown, then either drives the hold-type activity already in use or scans the priority-sorted
 * activities for the first that applies. OnPress records the button state that Step reads, and
 * three registered observables publish the screen and activity state to other code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Advertising;
using Acme.Advertising.Enums;
using Acme.Analytics;
using Acme.Gui.Controllers;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Joys;
using Acme.Localization.Controllers;
using LoadLevelManager;
using Observer;
using Observer.Models;
using Other;
using Save.Models;
using Spreadsheets.Stepables;
using Statistics;
using Statistics.Signals;
using Survival.Activities;
using Survival.Controllers;
using Survival.Models;
using Survival.Signals;
using Survival.Views.PrimitiveView.Models;
using Survival.Views.UIView;
using UnityEngine;
using UnityEngine.EventSystems;
using Zenject;

namespace Survival.Windows.Panels
{
    /// <summary>
    /// Управление интерфейсом Hud.
    /// </summary>
    public class HudControlsManager : IHud, IStepable
    {
        /// <summary>
        /// Ввод игрока (джойстики).
        /// </summary>
        private readonly JoysPlayer _player;

        /// <summary>
        /// Менеджер статуса игрока.
        /// </summary>
        private readonly PlayerStatusManager _status;

        /// <summary>
        /// Представление панели управления HUD.
        /// </summary>
        private readonly UIHudControlsPanel _view;

        /// <summary>
        /// Активности, отсортированные по приоритету.
        /// </summary>
        private IActivity[] _activities;

        /// <summary>
        /// Аналитика.
        /// </summary>
        private readonly AnalyticsManager _analytics;

        /// <summary>
        /// Так мы можем открывать менеджеры панелей UI и передавать им управление.
        /// </summary>
        private readonly Transitions _transitions;

        /// <summary>
        /// Сигнал скрытия пояса с предметами в панели HUD.
        /// </summary>
        private readonly HideBeltBar _onHideBeltBar;

        /// <summary>
        /// Сигнал, срабатывающий при смене состояния экрана.
        /// </summary>
        private readonly ScreenStateChange _screenState;

        /// <summary>
        /// Сигнал связанный с плаваньем. Используется для отслеживания состояния нахождения в воде.
        /// </summary>
        private readonly Swimming _onSwimming;
        /// <summary>
        /// Screen state passed to every IsActual check in Step, both when choosing an activity and
        /// when deciding whether the current hold activity still applies.
        /// </summary>
        private ScreenState _opened;
        /// <summary>
        /// Plain (non-hold) activity chosen by the latest Step scan, acted on when the button is
        /// released. It is null when nothing matched or when the match was a hold activity, since
        /// Step moves those into _currentLerp.
        /// </summary>
        private IActivity _activity;

        /// <summary>
        /// Текущая активность, управляемая удержанием.
        /// </summary>
        private IActivityLerp _currentLerp;
        /// <summary>
        /// Button state set by OnPress and read by Step. _lastPressed remembers that the previous
        /// Step saw the button held, so Release is sent once, on the first Step after letting go.
        /// </summary>
        private bool _pressed;
        private bool _lastPressed;
        /// <summary>
        /// Published under the names "ScreenState", "UseActivity" and "UseActivityLerp".
        /// LowStatusManager reads "UseActivityLerp" through ObserverManager.GetObserver and skips
        /// its alerts while a hold activity is in use.
        /// </summary>
        private Observable<ScreenState> _observableScreenState = new Observable<ScreenState>("ScreenState", true);
        private Observable<bool> _observableIsUseActivity = new Observable<bool>("UseActivity", true);
        private Observable<bool> _observableIsUseActivityLerp = new Observable<bool>("UseActivityLerp", true);
        
        /// <summary>
        /// Подписан ли менеджер на события.
        /// </summary>
        private bool _listen;

        /// <summary>
        /// Менеджер сохранения игры.
        /// </summary>
        private SaveGameManager _saveGame;

        /// <summary>
        /// Сигнал получения специального предмета.
        /// </summary>
        private AddSpecialItem _addSpecial;

        /// <summary>
        /// Класс, вызывающий Удаление нового специального предмета из списка.
        /// </summary>
        private RemoveSpecialItem _removeSpecial;

        /// <summary>
        /// Класс, управляющий показом видеорекламы.
        /// </summary>
        private PaidAdvertise _advertise;

        /// <summary>
        /// Контроллер баннеров.
        /// </summary>
        private BannerController _banner;

        /// <summary>
        /// Менеджер локализации.
        /// </summary>
        private readonly LocalizationManager _localization;

        /// <summary>
        /// Увеличиваем общую статистику по заданному параметру.
        /// </summary>
        private readonly StatisticsAdd _statisticsAdd;

        /// <summary>
        /// Хранит статистику игрока.
        /// </summary>
        private readonly StatisticsManager _statisticsManager;

        /// <summary>
        /// Регистрация наблюдаемых значений.
        /// </summary>
        private readonly ObserverManager _observerManager;

        /// <summary>
        /// Сигнал показа полученного предмета на экране.
        /// </summary>
        private readonly ScreenMessage _addItemToScreen;

        /// <summary>
        /// Загрузка сцен.
        /// </summary>
        private readonly LevelManager _levelManager;
        /// <summary>
        /// State of the Dublon offer. _dublonActive is true while the offer button is shown,
        /// _dublonTimeOut is its deadline, and _firstChest selects the larger first-time reward.
        /// _openTime is set in Listen and used in Unlisten to time the session.
        /// </summary>
        private bool _dublonActive;
        private DateTime _dublonTimeOut;
        private bool _firstChest;
        private DateTime _openTime;

        /// <summary>
        /// Конструктор.
        /// </summary>
        public HudControlsManager(UIHudControlsPanel view, JoysPlayer player, PlayerStatusManager status, AnalyticsManager analytics, List<IActivity> activities, Swimming onSwimming, Transitions transitions, HideBeltBar onHideBeltBar, 
            ScreenStateChange screenState, SaveGameManager saveGame, AddSpecialItem getSpecial, RemoveSpecialItem useSpecial, PaidAdvertise advertise, BannerController banner, LocalizationManager localization, StatisticsAdd statisticsAdd, 
            StatisticsManager statisticsManager, ObserverManager observerManager, ScreenMessage addItemToScreen, LevelManager levelManager)
        {
            _view = view;
            _player = player;
            _status = status;
            _analytics = analytics;
            _onSwimming = onSwimming;
            _transitions = transitions;
            _onHideBeltBar = onHideBeltBar;
            _screenState = screenState;
            _saveGame = saveGame;
            _addSpecial = getSpecial;
            _removeSpecial = useSpecial;
            _advertise = advertise;
            _banner = banner;
            _localization = localization;
            _statisticsAdd = statisticsAdd;
            _statisticsManager = statisticsManager;
            _observerManager = observerManager;
            _addItemToScreen = addItemToScreen;
            _levelManager = levelManager;
            
            // Sorts by descending Priority (the negated comparison), so Step tests the
            // highest-priority activity first. For example, priorities 1, 5 and 3 become 5, 3, 1.
            // List.Sort is not stable, so activities with equal priority may end up in either
            // order.
            activities.Sort((a, b) => -a.Priority.CompareTo(b.Priority));
            // The sorted list is copied to an array. Later changes to the injected list do not
            // affect the activities Step scans.
            _activities = activities.ToArray();

            // Registered in the constructor, not in Listen, so the observables can be found by
            // name even before the panel is first listened.
            _observerManager.RegisterObservable(ref _observableIsUseActivity);
            _observerManager.RegisterObservable(ref _observableIsUseActivityLerp);
            _observerManager.RegisterObservable(ref _observableScreenState);

            // Subscribed once in the constructor and not removed by Unlisten, so item-received
            // messages reach the view whether or not the panel is listening.
            _addItemToScreen.Listen(_view.ShowItemGet);
        }

        /// <summary>
        /// Уникальный идентификатор. Панель 'Controls'.
        /// </summary>
        public string Uid
        {
            // Fixed panel key "Controls".
            get { return "Controls"; }
        }

        /// <summary>
        /// Свойства.
        /// </summary>
        private ScreenState _state
        {
            // Reads and writes go through the registered observable, so code observing
            // "ScreenState" sees every change made here.
            get { return _observableScreenState.Value; }
            set { _observableScreenState.SetValue(value); }
        }

        /// <summary>
        /// Свойства.
        /// </summary>
        private bool _isUseActivity
        {
            // Both properties are rewritten on every Step from _currentLerp, so any value set
            // elsewhere lasts only until the next frame.
            get { return _observableIsUseActivity.Value; }
            set { _observableIsUseActivity.SetValue(value); }
        }

        /// <summary>
        /// Свойства.
        /// </summary>
        private bool _isUseActivityLerp
        {
            get { return _observableIsUseActivityLerp.Value; }
            set { _observableIsUseActivityLerp.SetValue(value); }
        }

        /// <summary>
        /// Связывание.
        /// </summary>
        public void Attach(Transform parent)
        {
            _view.Attach(parent);
        }

        /// <summary>
        /// Разделение.
        /// </summary>
        public void Detach()
        {
            _view.Detach();
        }

        /// <summary>
        /// Подписки.
        /// </summary>
        public void Listen()
        {
            // A second Listen without Unlisten returns here, so handlers are never subscribed
            // twice.
            if (_listen)
            {
                return;
            }

            _listen = true;

            // The view subscribes before the Fire below, so it receives the reset to None.
            _screenState.Listen(_view.OnScreenStateChange);

            // Each listen period starts at ScreenState.None, which clears any Pause, Backpack or
            // Crafting state left from before.
            _state = ScreenState.None;
            _screenState.Fire(_state);

            // The view calls these handlers for its buttons. OnPress carries the activity button's
            // press and release, and OnDubli is the ad offer button.
            _view.Listen(_player, OnPause, OnMap, OnBackpack, OnCrafting, OnAction, OnPress, OnDubli);
            _onSwimming.Listen(OnSwimming);
            _onHideBeltBar.Listen(_view.OnHideBelt);

            _addSpecial.Listen(OnAddSpecial);

            // Start of the period that Unlisten reports as "window.look.Main".
            _openTime = DateTime.Now;
        }
        
        /// <summary>
        /// Отписки.
        /// </summary>
        public void Unlisten()
        {
            // Unlisten before Listen, or twice in a row, returns here without unsubscribing or
            // sending analytics.
            if (!_listen)
            {
                return;
            }

            _listen = false;

            _view.Unlisten();
            _screenState.Unlisten(_view.OnScreenStateChange);

            _onSwimming.Unlisten(OnSwimming);
            _onHideBeltBar.Unlisten(_view.OnHideBelt);

            _addSpecial.Unlisten(OnAddSpecial);
            
            // Seconds since Listen, passed through TimeManager.RoundTime before being sent as the
            // "Time" value of the event.
            var time = TimeManager.RoundTime((DateTime.Now - _openTime).TotalSeconds);
            var eventData = new Dictionary<string, object>() { { "Time", time }};
            _analytics.Event("window.look.Main", eventData);
        }

        /// <summary>
        /// Открывает карту.
        /// </summary>
        private void OnMap()
        {
            // The map button does nothing until the saved player has finished the tutorial. After
            // that it counts the click and loads the "Map" scene.
            if (!_saveGame.GetPlayer().IsDoneTutorial)
            {
                return;
            }
            
            _statisticsAdd.Fire("button.click.map", 1);
            _levelManager.LoadScene("Map");
        }
        
        /// <summary>
        /// Добавляет специальный предмет. В данном случае Дублон.
        /// </summary>
        /// <param name="item">Параметр.</param>
        private void OnAddSpecial(string item)
        {
            // Only the "Dublon" special starts the offer; other special items are ignored here.
            if (item != "Dublon")
            {
                return;
            }
            
            // The player counts as never having collected Dublons when there is no
            // "player.collected.dublon" statistics entry or its total is 0. That first time earns
            // the larger fixed reward in OnCompleteVideo.
            var stat = _statisticsManager.GetEntry("player.collected.dublon");
            _firstChest = stat == null || stat.Total == 0;
            
            _dublonActive = true;
            // The offer lasts two minutes. DublonTick counts it down and withdraws it when the
            // time runs out.
            _dublonTimeOut = DateTime.Now.AddMinutes(2);
            _view.SetDublonButton(true);
            
            // The description is shown only for the first Dublon.
            if(_firstChest)
                _view.ShowDublonDescription();
        }

        /// <summary>
        /// Показ рекламы за дублоны.
        /// </summary>
        private void OnDubli()
        {
            // The ad result is handled in OnCompleteVideo.
            _advertise.Show(Advertise.Double, OnCompleteVideo);
        }

        /// <summary>
        /// Обработка результата просмотра рекламы.
        /// </summary>
        private void OnCompleteVideo(AdvertiseResult result)
        {
            // Only a finished ad pays out. Any other result closes the offer UI through
            // DublonClose, but leaves _dublonActive set, so the countdown keeps running.
            if (result == AdvertiseResult.Finished)
            {
                var count = 0;
                // The first reward is 150. Later rewards use UnityEngine.Random.Range's int
                // overload, whose maximum is exclusive, so they range from 10 to 54.
                if (_firstChest)
                    count = 150;
                else
                    count = UnityEngine.Random.Range(10, 55);
                _saveGame.GetPlayer().Dublon += count;
                // Adding to "player.collected.dublon" makes the statistics total non-zero, so the
                // next offer sets _firstChest to false.
                _statisticsAdd.Fire("player.collected.dublon", count);
                
                // Removes the special item and ends the offer, so DublonTick stops. The analytics
                // event records "click", as opposed to the timeout's "fail".
                _removeSpecial.Fire("Dublon");
                var eventData = new Dictionary<string, object>() { { "button", "click" }};
                _analytics.Event("special.item.dublon", eventData);
                _dublonActive = false;
                _view.SetDublonButton(false);
                // Shows the reward, e.g. "+150 " followed by the localized Dublon name.
                _view.ShowItemGet(new ItemAdd(Other.UISupport.UISupport.GetSprite("coins_chest_01"), string.Format("+{0} {1}", count, _localization.Get("Dublon", "Name"))));
            }
            else
            {
                _view.DublonClose();
            }
        }

        /// <summary>
        /// Открытие паузы.
        /// </summary>
        private void OnPause()
        {
            // Pause, Backpack and Crafting are blocked while a hold activity is in use, because
            // _isUseActivity is true only then.
            if (_isUseActivity == true)
            {
                return;
            }
            
            // The state is set and broadcast before the window opens, so listeners such as the
            // view see the new screen state first.
            _state = ScreenState.Pause;
            _screenState.Fire(_state);
            _analytics.Event("ui.open", new Dictionary<string, object>() {{"name", "pause.open"}});
            _transitions.Pause.Fire();
        }

        /// <summary>
        /// Открытие рюкзака.
        /// </summary>
        private void OnBackpack()
        {
            if (_isUseActivity == true)
            {
                return;
            }

            // The backpack window opens on the "InventoryInfo" panel, which is the Uid of
            // InventoryInfoManager.
            _state = ScreenState.Backpack;
            _screenState.Fire(_state);
            _analytics.Event("ui.open", new Dictionary<string, object>() {{"name", "backpack.open"}});
            _transitions.Backpack.Fire("InventoryInfo");
        }

        /// <summary>
        /// Открытие Рецептов.
        /// </summary>
        private void OnCrafting()
        {
            if (_isUseActivity == true)
            {
                return;
            }

            _state = ScreenState.Crafting;
            _screenState.Fire(_state);
            _analytics.Event("ui.open", new Dictionary<string, object>() {{"name", "crafting.open"}});
            // Crafting opens with an empty string argument.
            _transitions.Crafting.Fire(string.Empty);
        }

        /// <summary>
        /// Шаг. Обязательный метод.
        /// </summary>
        public void Step()
        {
            // The offer countdown runs before the activity logic on every Step, whether or not an
            // activity is in use.
            DublonTick();
            
            // Both flags come from the same test: a hold activity exists and reports itself in
            // use.
            _isUseActivityLerp = _currentLerp != null && _currentLerp.IsUse();
            _isUseActivity = _currentLerp != null && _currentLerp.IsUse();

            if (_isUseActivity)
            {
                // While a hold activity is in use, the scan for other activities is skipped, so it
                // keeps the button until it stops being used.
                _view.SetBlink(_currentLerp.Check());

                // While the button is held, the power from Press is shown every frame. On the
                // first Step after release, Release is called once and the power bar is reset to
                // 0.
                if(_pressed)
                {
                    float power = _currentLerp.Press();
                    _view.SetPower(power);

                    _lastPressed = true;
                }
                else if(_lastPressed)
                {
                    _currentLerp.Release();
                    _lastPressed = false;
                    
                    _view.SetPower(0);
                }

                // A hold activity that no longer applies to the current screen state is told
                // NotActual and dropped. On the next Step the scan below runs again.
                if(!_currentLerp.IsActual(_opened))
                {
                    _currentLerp.NotActual();
                    _currentLerp = null;
                }
            }
            else
            {
                // The scan keeps the first activity in priority order whose IsActual is true, and
                // sets the button icon and blink from it. If none matches, _activity stays null
                // and the icon is left as it was.
                _activity = null;

                foreach (var activity in _activities)
                {
                    if (activity.IsActual(_opened))
                    {
                        _activity = activity;

                        // A different activity winning the scan tells the previous hold activity
                        // it is no longer actual before that activity is replaced.
                        if (_currentLerp != null && _activity != _currentLerp)
                        {
                            _currentLerp.NotActual();
                            _currentLerp = null;
                        }

                        _view.SetAction(activity.Icon);
                        _view.SetBlink(activity.Check());
                        break;
                    }
                }

                // A hold activity moves into _currentLerp, and _activity is cleared. A tap release
                // in OnPress therefore never acts on it; it is acted on at press time instead.
                if (_activity is IActivityLerp)
                {
                    _currentLerp = (IActivityLerp)_activity;
                    _activity = null;
                }
            }
        }

        /// <summary>
        /// Таймер предложения дублонов.
        /// </summary>
        private void DublonTick()
        {
            if (!_dublonActive)
                return;
            // Remaining time is shown as whole minutes and seconds. For example, 95 seconds left
            // gives "01:35".
            var current = _dublonTimeOut - DateTime.Now;
            // Once fewer than one whole second remains, the truncated value is 0, so the offer
            // expires: the item is removed, "fail" is reported, and the button is hidden.
            if ((int)current.TotalSeconds > 0)
            {
                _view.SetDublonTime($"{(int)current.TotalMinutes:00}:{current.Seconds:00}");
            }
            else
            {
                _removeSpecial.Fire("Dublon");
                var eventData = new Dictionary<string, object>() { { "button", "fail" }};
                _analytics.Event("special.item.dublon", eventData);
                _dublonActive = false;
                _view.SetDublonButton(false);
            }
        }

        /// <summary>
        /// Сброс текущей активности при смене состояния плавания.
        /// </summary>
        private void OnSwimming(bool isSwim)
        {
            // A swim state change in either direction drops the current hold activity and clears
            // the held state and power bar, so no Release is sent for an interrupted hold.
            if (_currentLerp != null)
            {
                _currentLerp.NotActual();
                _currentLerp = null;
            }

            _lastPressed = false;
            _view.SetPower(0);
        }

        /// <summary>
        /// Нажатие кнопки действия.
        /// </summary>
        private void OnAction()
        {
            
        }

        /// <summary>
        /// Нажатие и отпускание кнопки активности.
        /// </summary>
        private void OnPress(bool press, PointerEventData eventData)
        {
            // The touchpad is notified on both press and release with the fixed value 0.4f.
            _pressed = press;
            _view.LookTouchpad.OnActivityPresed(eventData, 0.4f);

            // Hold activities act at press time, and plain activities act on release.
            if(press)
            {
                if(_currentLerp != null)
                {
                    _currentLerp.Act();
                }
            }
            else
            {
                if(_activity != null)
                {
                    _activity.Act();
                }
            }
        }

        /// <summary>
        /// Класс, управляющий переходами.
        /// </summary>
        public class Transitions
        {
            /// <summary>
            /// Each signal opens its window through WindowsController. Crafting and Backpack take a
            /// string argument, which the handlers above use to select what to open.
            /// </summary>
            [Inject]
            public Transitions(WindowsController window)
            {
                Pause = window.Window<PauseManager>();
                Crafting = window.Window<CraftingManager, string>();
                Backpack = window.Window<BackpackManager, string>();
            }
            public readonly OpenSignal<PauseManager> Pause;
            public readonly OpenSignal<CraftingManager, string> Crafting;
            public readonly OpenSignal<BackpackManager, string> Backpack;
        }

        public bool IsPaused
        {
            get
            {
                return false;
            }
        }
    }
}
