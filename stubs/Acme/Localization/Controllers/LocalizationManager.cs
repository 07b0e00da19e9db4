// Заглушка библиотеки Acme.Localization: строки из переданной таблицы.
using System.Collections.Generic;

namespace Acme.Localization.Controllers
{
    /// <summary>
    /// Локализация.
    /// </summary>
    public class LocalizationManager
    {
        private readonly Dictionary<(string, string), string> _table;

        public LocalizationManager(Dictionary<(string, string), string> table)
        {
            _table = table;
        }

        public string Get(string key, string field)
        {
            return _table[(key, field)];
        }
    }
}
