using UnityEngine.EventSystems;

namespace Survival.Views.UIView
{
    /// <summary>
    /// Тачпад обзора камеры.
    /// </summary>
    public class UILookTouchpad
    {
        /// <summary>
        /// Касание кнопки активности продолжает обзор; камеры в этом проекте нет.
        /// </summary>
        public void OnActivityPresed(PointerEventData eventData, float delay)
        {
        }
    }
}
