/*
 * Holds a thing's kind and whether it can be destroyed.
 */
using Things.Enums;

namespace Things.Models
{
    /// <summary>
    /// Вещь.
    /// </summary>
    public class Thing
    {
        public ThingClass Kind;
        public bool IsDesctructable;
    }
}
