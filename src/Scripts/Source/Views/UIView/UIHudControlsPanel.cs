/*
 * Holds the HUD controls view state and routes button input to handlers. Listen stores handlers
 * for pause, map, backpack, crafting, dublon and press. Each Click method and each pointer
 * callback invokes the matching handler and does nothing when none is set. Setters record the
 * screen state, item popup, belt visibility, dublon offer, and the action button's icon, blink and
 * power for a reader to show. The player and onAction arguments are not stored, so no method here
 * calls onAction.
 */
using System;
using Acme.Joys;
using Survival.Models;
using Survival.Views.PrimitiveView.Models;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Survival.Views.UIView
{
    /// <summary>
    /// Представление панели управления HUD.
    /// </summary>
    public class UIHudControlsPanel : UIPanel
    {
        /// <summary>
        /// Created with the panel and never replaced, so it exists before Listen is called.
        /// </summary>
        public readonly UILookTouchpad LookTouchpad = new UILookTouchpad();

        private Action _onPause;
        private Action _onMap;
        private Action _onBackpack;
        private Action _onCrafting;
        /// <summary>
        /// The first argument tells down (true) from up (false), and the event data passes through
        /// unchanged.
        /// </summary>
        private Action<bool, PointerEventData> _onPress;
        private Action _onDublon;

        /// <summary>
        /// Mirrors the last state passed to OnScreenStateChange, starting at None as the enum
        /// default.
        /// </summary>
        public ScreenState ScreenState { get; private set; }
        /// <summary>
        /// Holds only the latest popup; each ShowItemGet call replaces the previous one.
        /// </summary>
        public ItemAdd ItemGet { get; private set; }
        public bool IsBeltHidden { get; private set; }
        public bool IsDublonButton { get; private set; }
        public bool IsDublonDescription { get; private set; }
        public string DublonTime { get; private set; }
        public Sprite ActionIcon { get; private set; }
        public bool Blink { get; private set; }
        public float Power { get; private set; }

        /// <summary>
        /// Кнопки передают нажатия обработчикам; кнопка действия и джойстики здесь ничего не делают.
        /// </summary>
        public void Listen(JoysPlayer player, Action onPause, Action onMap, Action onBackpack, Action onCrafting, Action onAction, Action<bool, PointerEventData> onPress, Action onDublon)
        {
            _onPause = onPause;
            _onMap = onMap;
            _onBackpack = onBackpack;
            _onCrafting = onCrafting;
            _onPress = onPress;
            _onDublon = onDublon;
        }

        /// <summary>
        /// Clears every stored handler, so later clicks and pointer events are ignored until Listen
        /// runs again.
        /// </summary>
        public void Unlisten()
        {
            _onPause = null;
            _onMap = null;
            _onBackpack = null;
            _onCrafting = null;
            _onPress = null;
            _onDublon = null;
        }

        public void OnScreenStateChange(ScreenState state)
        {
            ScreenState = state;
        }

        public void ShowItemGet(ItemAdd item)
        {
            ItemGet = item;
        }

        public void OnHideBelt(bool hide)
        {
            IsBeltHidden = hide;
        }

        public void SetDublonButton(bool show)
        {
            IsDublonButton = show;
        }

        /// <summary>
        /// This and DublonClose toggle the same flag, so the description stays shown from one call
        /// until the other.
        /// </summary>
        public void ShowDublonDescription()
        {
            IsDublonDescription = true;
        }

        /// <summary>
        /// Закрытие предложения дублонов.
        /// </summary>
        public void DublonClose()
        {
            IsDublonDescription = false;
        }

        public void SetDublonTime(string time)
        {
            DublonTime = time;
        }

        public void SetAction(Sprite icon)
        {
            ActionIcon = icon;
        }

        public void SetBlink(bool blink)
        {
            Blink = blink;
        }

        public void SetPower(float power)
        {
            Power = power;
        }

        public void ClickPause()
        {
            _onPause?.Invoke();
        }

        public void ClickMap()
        {
            _onMap?.Invoke();
        }

        public void ClickBackpack()
        {
            _onBackpack?.Invoke();
        }

        public void ClickCrafting()
        {
            _onCrafting?.Invoke();
        }

        public void ClickDublon()
        {
            _onDublon?.Invoke();
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // Down and up share one handler, and the bool is the only thing that tells them apart.
            _onPress?.Invoke(true, eventData);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            _onPress?.Invoke(false, eventData);
        }
    }
}
