/*
 * Fishing is a small state machine over two flags. Act with no cast under way starts charging,
 * each Press adds 0.1 power up to 1, and Release casts the bobber through HudFishingBobber; Act
 * while cast hooks instead. The bobber's click callback ends the cast, and its catch callback
 * counts a caught fish in statistics. Swimming updates a flag that hides the activity, and
 * NotActual resets all state and deactivates the bobber.
 */
using System;
using Statistics.Signals;
using Survival.Models;
using Survival.Signals;
using Survival.Windows.Panels;
using UnityEngine;

namespace Survival.Activities
{
    /// <summary>
    /// Рыбалка: удержание набирает силу заброса, отпускание забрасывает поплавок, нажатие подсекает.
    /// </summary>
    public class Fishing : IActivityLerp
    {
        /// <summary>
        /// Прибавка силы заброса за кадр удержания.
        /// </summary>
        private const float PowerStep = 0.1f;

        private readonly HudFishingBobber _bobber;
        private readonly UIFishingBobber _bobberView;
        private readonly StatisticsAdd _statisticsAdd;
        private bool _isSwim;
        private bool _isCharging;
        private bool _isCast;
        private float _power;

        public Fishing(HudFishingBobber bobber, UIFishingBobber bobberView, StatisticsAdd statisticsAdd, Swimming onSwimming)
        {
            _bobber = bobber;
            _bobberView = bobberView;
            _statisticsAdd = statisticsAdd;
            // Any click result from the bobber ends the cast, so the next Act starts charging
            // again instead of hooking.
            _bobber.OnClickAction = result => { _isCast = false; };
            _bobber.OnCatchAction = OnCatch;
            onSwimming.Listen(isSwim => { _isSwim = isSwim; });
        }

        public int Priority
        {
            get { return 0; }
        }

        public Sprite Icon { get; } = Other.UISupport.UISupport.GetSprite("fishing");

        public bool IsActual(ScreenState state)
        {
            // Offered only on the plain HUD screen and only out of water.
            return state == ScreenState.None && !_isSwim;
        }

        /// <summary>
        /// Кнопка мигает, пока клюёт.
        /// </summary>
        public bool Check()
        {
            return _bobberView.IsBiting;
        }

        /// <summary>
        /// Нажатие: подсечка, если поплавок заброшен, иначе начало набора силы.
        /// </summary>
        public void Act()
        {
            if (_isCast)
            {
                _bobber.Act();
            }
            else
            {
                _isCharging = true;
            }
        }

        public bool IsUse()
        {
            // Reports use from the first Act until the cast ends through a bobber click or
            // NotActual.
            return _isCharging || _isCast;
        }

        public float Press()
        {
            // Clamped at 1, so about ten presses from 0 reach the cap and further presses keep it
            // there.
            _power = Math.Min(1f, _power + PowerStep);
            return _power;
        }

        /// <summary>
        /// Отпускание: заброс поплавка.
        /// </summary>
        public void Release()
        {
            _isCharging = false;
            // Power resets on release so the next charge starts from zero; the power reached is
            // not passed to the bobber.
            _power = 0;
            _isCast = true;
            _bobber.OnFishing();
        }

        public void NotActual()
        {
            _isCharging = false;
            _isCast = false;
            _power = 0;
            _bobber.Deactivate();
        }

        private void OnCatch(bool caught)
        {
            if (caught)
            {
                // Counts only successful catches, one per call, under the key player.fishCaught.
                _statisticsAdd.Fire("player.fishCaught", 1);
            }
        }
    }
}
