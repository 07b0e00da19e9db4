// Заглушка движка Unity: Transform, к которому привязываются представления.
namespace UnityEngine
{
    /// <summary>
    /// Узел сцены.
    /// </summary>
    public class Transform
    {
    }
}
