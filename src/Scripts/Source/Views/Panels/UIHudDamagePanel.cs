using UnityEngine;

namespace Survival.Views.Panels
{
    /// <summary>
    /// Представление панели урона.
    /// </summary>
    public class UIHudDamagePanel : UIPanel
    {
        public int Amount { get; private set; }

        /// <summary>
        /// Позиция источника или null для урона без позиции.
        /// </summary>
        public Vector3? Position { get; private set; }

        public void OnDamage(int amount)
        {
            Amount = amount;
            Position = null;
        }

        public void OnDamageZone(int amount, Vector3 position)
        {
            Amount = amount;
            Position = position;
        }
    }
}
