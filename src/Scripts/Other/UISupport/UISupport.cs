using UnityEngine;

namespace Other.UISupport
{
    /// <summary>
    /// Ресурсы интерфейса.
    /// </summary>
    public static class UISupport
    {
        /// <summary>
        /// Спрайт по имени: картинок в проекте нет, это пустой заполнитель.
        /// </summary>
        public static Sprite GetSprite(string name)
        {
            return new Sprite { name = name };
        }
    }
}
