// Заглушка библиотеки Acme.Analytics: ничего не отправляет, хранит отправленные события.
using System.Collections.Generic;

namespace Acme.Analytics
{
    /// <summary>
    /// Аналитика.
    /// </summary>
    public class AnalyticsManager
    {
        /// <summary>
        /// Отправленные события по порядку.
        /// </summary>
        public readonly List<KeyValuePair<string, Dictionary<string, object>>> Events = new List<KeyValuePair<string, Dictionary<string, object>>>();

        public void Event(string name, Dictionary<string, object> data)
        {
            Events.Add(new KeyValuePair<string, Dictionary<string, object>>(name, data));
        }
    }
}
