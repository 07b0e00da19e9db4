// Заглушка Zenject: отметка внедрения зависимости с необязательным идентификатором.
using System;

namespace Zenject
{
    /// <summary>
    /// Внедрение зависимости.
    /// </summary>
    public class InjectAttribute : Attribute
    {
        public string Id { get; set; }
    }
}
