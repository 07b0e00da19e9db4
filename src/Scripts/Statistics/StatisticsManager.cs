using System.Collections.Generic;
using Statistics.Signals;

namespace Statistics
{
    /// <summary>
    /// Статистика игрока: итоги по именам.
    /// </summary>
    public class StatisticsManager
    {
        private readonly Dictionary<string, Entry> _entries = new Dictionary<string, Entry>();

        public StatisticsManager(StatisticsAdd onAdd)
        {
            onAdd.Listen(Add);
        }

        /// <summary>
        /// Запись статистики или null, если её ещё нет.
        /// </summary>
        public Entry GetEntry(string name)
        {
            _entries.TryGetValue(name, out var entry);
            return entry;
        }

        /// <summary>
        /// Итог по имени, ноль для отсутствующей записи.
        /// </summary>
        public int Get(string name)
        {
            var entry = GetEntry(name);
            return entry == null ? 0 : entry.Total;
        }

        private void Add(string name, int count)
        {
            if (!_entries.TryGetValue(name, out var entry))
            {
                entry = new Entry();
                _entries.Add(name, entry);
            }

            entry.Total += count;
        }

        /// <summary>
        /// Запись статистики.
        /// </summary>
        public class Entry
        {
            public int Total;
        }
    }
}
