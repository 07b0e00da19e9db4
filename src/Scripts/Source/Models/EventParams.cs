namespace Survival.Models
{
    /// <summary>
    /// Пороги сообщений о событиях.
    /// </summary>
    public class EventParams
    {
        public EventMessageParam[] Params;

        /// <summary>
        /// Сообщение {Status}{MessageKey}, когда доля показателя Status не выше Value.
        /// </summary>
        public class EventMessageParam
        {
            public string Status;
            public string Condition;
            public float Value;
            public string MessageKey;
        }
    }
}
