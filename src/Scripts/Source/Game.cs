/*
 * Awake creates the signals, models, storages, views and managers, hands the shared ones to each
 * consumer that takes them, and registers the HUD with the window controller. Update then steps
 * the HUD controls manager and the low-status manager once per frame, skipping either while it
 * reports a pause. Signal, storage, selection and SaveGameManager instances are passed as single
 * shared objects, so their consumers work on the same state. Awake must run before Update, since
 * _stepables is null until its last step.
 */
using System.Collections.Generic;
using Acme.Advertising;
using Acme.Analytics;
using Acme.Gui.Controllers;
using Acme.Joys;
using Acme.Localization.Controllers;
using Containers;
using LoadLevelManager;
using Observer;
using Spreadsheets.Stepables;
using Statistics;
using Statistics.Signals;
using Survival.Activities;
using Survival.Controllers;
using Survival.Models;
using Survival.Signals;
using Survival.Views.Panels;
using Survival.Views.UIView;
using Survival.Widgets;
using Survival.Windows;
using Survival.Windows.Panels;
using UnityEngine;

namespace Survival
{
    /// <summary>
    /// Старт игры: создаёт и связывает менеджеры панелей, шагает их каждый кадр.
    /// </summary>
    public class Game : MonoBehaviour
    {
        /// <summary>
        /// Filled only at the end of Awake; the array order is the order of stepping each frame.
        /// </summary>
        private IStepable[] _stepables;

        /// <summary>
        /// Views are exposed so outside code can simulate taps on them and read what they show.
        /// </summary>
        public UIHudControlsPanel ControlsView { get; private set; }
        public UIHudDamagePanel DamageView { get; private set; }
        public UIFishingBobber BobberView { get; private set; }
        public UIInventoryPanel InventoryView { get; private set; }
        public UIInventoryInfoPanel InventoryInfoView { get; private set; }

        public Swimming Swimming { get; private set; }
        public HideBeltBar HideBeltBar { get; private set; }
        public AddSpecialItem AddSpecialItem { get; private set; }
        public RemoveSpecialItem RemoveSpecialItem { get; private set; }
        public ScreenMessage ScreenMessage { get; private set; }
        public Damage Damage { get; private set; }
        public DamageWithPosition DamageWithPosition { get; private set; }
        public Consume Consume { get; private set; }
        public EventMessage EventMessage { get; private set; }
        public Pause Pause { get; private set; }

        public AnalyticsManager Analytics { get; private set; }
        public PaidAdvertise Advertise { get; private set; }
        public WindowsController WindowsController { get; private set; }

        public SaveGameManager SaveGame { get; private set; }
        public StatisticsManager Statistics { get; private set; }
        public PlayerStatus PlayerStatus { get; private set; }
        public IStorage Equipment { get; private set; }
        public IStorage Backpack { get; private set; }
        public IStorage Belt { get; private set; }

        /// <summary>
        /// Создание и связывание.
        /// </summary>
        public void Awake()
        {
            Swimming = new Swimming();
            HideBeltBar = new HideBeltBar();
            AddSpecialItem = new AddSpecialItem();
            RemoveSpecialItem = new RemoveSpecialItem();
            ScreenMessage = new ScreenMessage();
            Damage = new Damage();
            DamageWithPosition = new DamageWithPosition();
            Consume = new Consume();
            EventMessage = new EventMessage();
            Pause = new Pause();
            // One StatisticsAdd signal is shared by StatisticsManager, Fishing and the HUD
            // controls, so it is created before all of them.
            var statisticsAdd = new StatisticsAdd();
            // One registry shared by the low-status and HUD managers, so an observable name
            // resolves to the same instance whichever side asks first.
            var observers = new ObserverManager();

            Analytics = new AnalyticsManager();
            Advertise = new PaidAdvertise();
            SaveGame = new SaveGameManager();
            Statistics = new StatisticsManager(statisticsAdd);
            // All three start full at 100. Health gets one alert step at 0.3, while Hunger and
            // Thirst get two, at 0.3 and 0.1 of the maximum.
            PlayerStatus = new PlayerStatus(new Status("Health", 100, 0.3f), new Status("Hunger", 100, 0.3f, 0.1f), new Status("Thirst", 100, 0.3f, 0.1f));
            // Cell counts are 4 for equipment, 20 for the backpack and 6 for the belt; each
            // storage is fixed-size and starts with every cell null.
            Equipment = new Storage(4);
            Backpack = new Storage(20);
            Belt = new Storage(6);
            // A single SelectionManager goes to both inventory managers, so they work against the
            // same selection and registered storages.
            var selection = new SelectionManager();

            ControlsView = new UIHudControlsPanel();
            DamageView = new UIHudDamagePanel();
            BobberView = new UIFishingBobber();
            InventoryView = new UIInventoryPanel();
            InventoryInfoView = new UIInventoryInfoPanel();

            var inventory = new InventoryManager(InventoryView, Belt, Backpack, selection, Pause, SaveGame);
            var inventoryInfo = new InventoryInfoManager(InventoryInfoView, SaveGame, PlayerStatus, selection, new UIDragItem(), Equipment, Backpack, Belt, Consume, EventMessage);
            // Built before the low-status and HUD controls managers because both receive
            // Transitions that wrap this controller.
            WindowsController = new WindowsController(new PauseManager(), new CraftingManager(), new BackpackManager(transform, inventory, inventoryInfo), new ThirstHungerAlertManager(), new HpAlertManager());

            var lowStatus = new LowStatusManager(new LowStatusManager.Transitions(WindowsController), PlayerStatus, Swimming, new PlayerManager(SaveGame), LowStatusEvents(), EventMessage, Consume, observers);
            // Initialize runs right after construction, before the first Update steps this
            // manager.
            lowStatus.Initialize();

            var bobber = new HudFishingBobber(BobberView, Swimming, Statistics);
            // One bobber object is shared: Fishing drives it, and ShowHud below receives it too.
            var fishing = new Fishing(bobber, BobberView, statisticsAdd, Swimming);
            // Localization holds a single entry, keyed by the pair (Dublon, Name).
            var localization = new LocalizationManager(new Dictionary<(string, string), string> { { ("Dublon", "Name"), "дублонов" } });
            // Fishing is the only IActivity in the list handed to the HUD controls manager.
            var controls = new HudControlsManager(ControlsView, new JoysPlayer(), new PlayerStatusManager(), Analytics, new List<IActivity> { fishing }, Swimming, new HudControlsManager.Transitions(WindowsController), HideBeltBar,
                new ScreenStateChange(), SaveGame, AddSpecialItem, RemoveSpecialItem, Advertise, new BannerController(), localization, statisticsAdd, Statistics, observers, ScreenMessage, new LevelManager());

            // The Game transform is passed as the parent, together with the controls, damage and
            // bobber managers.
            WindowsController.ShowHud(transform, controls, new HudDamageManager(DamageView, Damage, DamageWithPosition), bobber);
            _stepables = new IStepable[] { controls, lowStatus };
        }

        /// <summary>
        /// Кадр: шаг всех, кто не на паузе.
        /// </summary>
        public void Update()
        {
            // Pause is checked per manager on each frame, so one can be paused while the other
            // keeps stepping.
            foreach (var stepable in _stepables)
            {
                if (!stepable.IsPaused)
                {
                    stepable.Step();
                }
            }
        }

        /// <summary>
        /// Пороги сообщений о голоде и жажде.
        /// </summary>
        private static EventParams LowStatusEvents()
        {
            // Each threshold is a fraction of the status maximum, and Condition repeats it as a
            // percentage string. With Max 100, Hunger at 30 gives Normalized 0.3 and reaches
            // HungerLow; at 10 it reaches HungerCritical.
            return new EventParams
            {
                Params = new[]
                {
                    new EventParams.EventMessageParam { Status = "Hunger", Condition = "30", Value = 0.3f, MessageKey = "Low" },
                    new EventParams.EventMessageParam { Status = "Hunger", Condition = "10", Value = 0.1f, MessageKey = "Critical" },
                    new EventParams.EventMessageParam { Status = "Thirst", Condition = "30", Value = 0.3f, MessageKey = "Low" },
                    new EventParams.EventMessageParam { Status = "Thirst", Condition = "10", Value = 0.1f, MessageKey = "Critical" }
                }
            };
        }
    }
}
