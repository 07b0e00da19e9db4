namespace Observer.Interfaces
{
    /// <summary>
    /// Чтение наблюдаемого значения.
    /// </summary>
    public interface IObserver<T>
    {
        T Value { get; }
    }
}
