// Заглушка движка Unity: MonoBehaviour, объект сцены со своим Transform.
namespace UnityEngine
{
    /// <summary>
    /// Скрипт на объекте сцены.
    /// </summary>
    public class MonoBehaviour
    {
        public Transform transform { get; } = new Transform();
    }
}
