using Survival.Models;
using UnityEngine;

namespace Survival.Activities
{
    /// <summary>
    /// Действие игрока на кнопке активности.
    /// </summary>
    public interface IActivity
    {
        int Priority { get; }

        Sprite Icon { get; }

        bool IsActual(ScreenState state);

        /// <summary>
        /// Мигать ли кнопке.
        /// </summary>
        bool Check();

        void Act();
    }
}
