using Containers.Models;

namespace Containers
{
    /// <summary>
    /// Хранилище с постоянным числом ячеек; пустая ячейка - null.
    /// </summary>
    public interface IStorage
    {
        Cell[] Cells { get; }
    }
}
