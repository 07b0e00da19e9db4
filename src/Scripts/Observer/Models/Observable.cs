using Observer.Interfaces;

namespace Observer.Models
{
    /// <summary>
    /// Именованное наблюдаемое значение.
    /// </summary>
    public class Observable<T> : IObserver<T>
    {
        public readonly string Name;

        /// <param name="name">Имя в ObserverManager.</param>
        /// <param name="isPublic">Доступно ли значение другим менеджерам.</param>
        public Observable(string name, bool isPublic)
        {
            Name = name;
        }

        public T Value { get; private set; }

        public void SetValue(T value)
        {
            Value = value;
        }
    }
}
