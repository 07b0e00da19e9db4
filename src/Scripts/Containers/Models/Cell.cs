using Things.Models;

namespace Containers.Models
{
    /// <summary>
    /// Содержимое ячейки: вещь и её количество.
    /// </summary>
    public class Cell
    {
        public Thing Thing;
        public int Quantity;
    }
}
