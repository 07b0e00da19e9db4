namespace Survival.Models
{
    /// <summary>
    /// Вид сообщения о событии.
    /// </summary>
    public enum EventMessageType
    {
        Start,
        Finish,
        Timer
    }
}
