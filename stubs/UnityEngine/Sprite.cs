// Заглушка движка Unity: Sprite без картинки, только с именем.
namespace UnityEngine
{
    /// <summary>
    /// Пустой спрайт-заполнитель.
    /// </summary>
    public class Sprite
    {
        public string name;
    }
}
