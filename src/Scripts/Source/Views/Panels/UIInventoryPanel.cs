/*
 * Holds the backpack and belt view state: both storages, plus the use, split and remove flags for
 * the selected item's buttons. Listen stores one handler per panel. ClickBelt and ClickInventory
 * call those handlers with only the cell index, so the listener must know which storage each
 * handler refers to.
 */
using System;
using Containers;

namespace Survival.Views.Panels
{
    /// <summary>
    /// Представление рюкзака и пояса.
    /// </summary>
    public class UIInventoryPanel : UIPanel
    {
        /// <summary>
        /// Null before Listen and after Unlisten, so clicks then do nothing.
        /// </summary>
        private Action<int> _onBelt;
        private Action<int> _onInventory;

        public IStorage Belt { get; private set; }
        public IStorage Inventory { get; private set; }
        public bool CanUse { get; private set; }
        public bool CanSplit { get; private set; }
        public bool CanRemove { get; private set; }

        public void SetBelt(IStorage belt)
        {
            Belt = belt;
        }

        public void SetInventory(IStorage inventory)
        {
            Inventory = inventory;
        }

        public void Listen(Action<int> onBelt, Action<int> onInventory)
        {
            _onBelt = onBelt;
            _onInventory = onInventory;
        }

        public void Unlisten()
        {
            _onBelt = null;
            _onInventory = null;
        }

        /// <summary>
        /// Перерисовка ячеек: они читаются из хранилищ, рисовать в консоли нечего.
        /// </summary>
        public void Refresh()
        {
        }

        public void SetUse(bool can)
        {
            CanUse = can;
        }

        public void SetSplit(bool can)
        {
            CanSplit = can;
        }

        public void SetRemove(bool can)
        {
            CanRemove = can;
        }

        /// <summary>
        /// Ничего не выбрано: кнопки скрыты.
        /// </summary>
        public void Deselect()
        {
            // Clears all three button flags at once, where each Set method changes only one.
            CanUse = false;
            CanSplit = false;
            CanRemove = false;
        }

        public void ClickBelt(int index)
        {
            // Unlike the equipment panel, no storage is passed with the index; the handler that
            // runs identifies the storage.
            _onBelt?.Invoke(index);
        }

        public void ClickInventory(int index)
        {
            _onInventory?.Invoke(index);
        }
    }
}
