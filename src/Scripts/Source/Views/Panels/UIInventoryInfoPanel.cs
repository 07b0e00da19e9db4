/*
 * Holds the equipment view state: the equipment storage, the player name, level and status numbers
 * set by a manager, and the hunger and thirst animation flags. Listen stores click and drop
 * handlers. ClickSlot and DropOnSlot call them with the slot index and the equipment storage,
 * which matches the SelectionManager.OnClick and OnDrag signatures. Unlisten clears them, after
 * which slot input does nothing.
 */
using System;
using Containers;
using Survival.Widgets;

namespace Survival.Views.Panels
{
    /// <summary>
    /// Представление снаряжения и показателей игрока.
    /// </summary>
    public class UIInventoryInfoPanel : UIPanel
    {
        /// <summary>
        /// Null before Listen and after Unlisten; the ?. calls then make input a no-op.
        /// </summary>
        private Action<int, IStorage> _onClick;
        private Action<int, IStorage> _onDrag;

        public IStorage Equipment { get; private set; }
        public string PlayerName { get; private set; }
        public int Level { get; private set; }
        public float Health { get; private set; }
        public int HealthMax { get; private set; }
        public int Hunger { get; private set; }
        public int Thirst { get; private set; }
        public bool IsHungerAnimation { get; private set; }
        public bool IsThirstAnimation { get; private set; }

        public void SetEquipment(IStorage equipment)
        {
            Equipment = equipment;
        }

        /// <summary>
        /// The drag item is accepted but not stored.
        /// </summary>
        public void Listen(Action<int, IStorage> onClick, Action<int, IStorage> onDrag, UIDragItem dragItem)
        {
            _onClick = onClick;
            _onDrag = onDrag;
        }

        public void Unlisten()
        {
            _onClick = null;
            _onDrag = null;
        }

        /// <summary>
        /// Health stays a float, while hunger and thirst arrive already as ints.
        /// </summary>
        public void Set(string name, int level, float health, int healthMax, int hunger, int thirst)
        {
            PlayerName = name;
            Level = level;
            Health = health;
            HealthMax = healthMax;
            Hunger = hunger;
            Thirst = thirst;
        }

        /// <summary>
        /// Перерисовка ячеек: они читаются из хранилища, рисовать в консоли нечего.
        /// </summary>
        public void Refresh()
        {
        }

        public void StartHungerAnimation()
        {
            IsHungerAnimation = true;
        }

        public void StartThirstAnimation()
        {
            IsThirstAnimation = true;
        }

        public void ClickSlot(int index)
        {
            // Passes the storage given to SetEquipment, which is null if SetEquipment was never
            // called.
            _onClick?.Invoke(index, Equipment);
        }

        /// <summary>
        /// Перетаскиваемый предмет брошен на ячейку снаряжения.
        /// </summary>
        public void DropOnSlot(int index)
        {
            _onDrag?.Invoke(index, Equipment);
        }
    }
}
