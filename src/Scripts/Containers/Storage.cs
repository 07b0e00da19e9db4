using Containers.Models;

namespace Containers
{
    /// <summary>
    /// Хранилище: снаряжение, рюкзак или пояс.
    /// </summary>
    public class Storage : IStorage
    {
        public Storage(int size)
        {
            Cells = new Cell[size];
        }

        public Cell[] Cells { get; }
    }
}
