namespace Containers.Controllers
{
    /// <summary>
    /// Зарегистрированное для выбора хранилище.
    /// </summary>
    public class CellContainer
    {
        public CellContainer(IStorage storage)
        {
            Storage = storage;
        }

        public IStorage Storage { get; }
    }
}
