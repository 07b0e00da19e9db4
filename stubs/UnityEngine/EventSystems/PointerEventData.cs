// Заглушка движка Unity: данные касания экрана.
namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Касание.
    /// </summary>
    public class PointerEventData
    {
    }
}
