using Acme.Gui.Interfaces;
using Containers;
using Containers.Models;
using Survival.Controllers;
using Survival.Signals;
using Survival.Views.Panels;
using Things.Enums;
using UnityEngine;
using Zenject;

namespace Survival.Windows.Panels
{
    /// <summary>
    /// Класс управляющий инвентарем.
    /// </summary>
    public class InventoryManager : IBackpack
    {
        /// <summary>
        /// Соответствующий UIView класс.
        /// </summary>
        private readonly UIInventoryPanel _view;

        /// <summary>
        /// IStorage 'backpack' - соответствует рюкзаку.
        /// </summary>
        private readonly IStorage _inventory;

        /// <summary>
        /// IStorage 'belt' - соответствует поясу.
        /// </summary>
        private readonly IStorage _belt;

        /// <summary>
        /// Класс отвечает за выбор инвентаря.
        /// </summary>
        private readonly SelectionManager _selection;
        
        /// <summary>
        /// Сигнал паузы.
        /// </summary>
        private readonly Pause _onPause;

        /// <summary>
        /// Класс, хранящий сохранение данных игрока в одном месте.
        /// </summary>
        private readonly SaveGameManager _save;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="view">Класс UIInventoryPanel() UI панели соответсвующей.</param>
        /// <param name="belt">Инвентарь со слотами пояса.</param>
        /// <param name="inventory">Инвентарь со слотами рюкзака.</param>
        [Inject]
        public InventoryManager(UIInventoryPanel view, [Inject(Id = "belt")] IStorage belt, [Inject(Id = "backpack")] IStorage inventory,
            SelectionManager selection, Pause onPause, SaveGameManager save)
        {
            _view = view;
            _belt = belt;
            _inventory = inventory;
            _selection = selection;
            _onPause = onPause;
            _save = save;
            // The storages are handed to the view once, in the constructor.
            _view.SetBelt(_belt);
            _view.SetInventory(_inventory);
        }

        /// <summary>
        /// Инвентарь (предметы).
        /// </summary>
        public string Uid
        {
            get { return "Inventory"; }
        }

        /// <summary>
        /// Привязка панели и её обновление.
        /// </summary>
        public void Attach(Transform parent)
        {
            _view.Attach(parent);
            // The view is refreshed on attach, so it shows the current contents before any
            // selection event arrives.
            _view.Refresh();
        }

        /// <summary>
        /// Отвязка панели.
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
            _selection.Listen(Refresh);
            // Belt and backpack are registered together and unregistered together in Unlisten.
            _selection.Register(_belt, _inventory);
            _view.Listen(OnBelt, OnInventory);
            // The game is paused while the inventory listens and unpaused in Unlisten. These two
            // calls must stay paired.
            _onPause.Fire(true);
        }
        
        /// <summary>
        /// Отмена подписки на события инвентаря и пауза.
        /// </summary>
        public void Unlisten()
        {
            _selection.Unlisten(Refresh);
            _selection.Unregister(_belt, _inventory);
            _view.Unlisten();
            _onPause.Fire(false);
        }

        /// <summary>
        /// Выбор предмета на поясе.
        /// </summary>
        private void OnBelt(int index)
        {
            _selection.OnClick(index, _belt);
        }
        
        /// <summary>
        /// Выбор предмета в рюкзаке.
        /// </summary>
        private void OnInventory(int index)
        {
            _selection.OnClick(index, _inventory);
        }

        /// <summary>
        /// Срабатывает при обновлении и при выборе снаряжения в инвентаре.
        /// </summary>
        private void Refresh()
        {
            _view.Refresh();

            Cell selected = _selection.Selected;
            if (selected != null && selected.Thing != null)
            {
                // Use is offered only for consumables and food. Split needs more than one item in
                // the stack. Remove needs a destructible thing.
                _view.SetUse(selected.Thing.Kind == ThingClass.Consumable || selected.Thing.Kind == ThingClass.Food);
                _view.SetSplit(selected.Quantity > 1);
                _view.SetRemove(selected.Thing.IsDesctructable);
            }
            else
            {
                // No selection, or a selected empty cell, clears the action buttons.
                _view.Deselect();
            }
        }
    }
}
