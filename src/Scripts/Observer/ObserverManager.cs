using System.Collections.Generic;
using Observer.Interfaces;
using Observer.Models;

namespace Observer
{
    /// <summary>
    /// Реестр наблюдаемых значений: одно значение на имя, кто бы ни пришёл первым.
    /// </summary>
    public class ObserverManager
    {
        private readonly Dictionary<string, object> _observables = new Dictionary<string, object>();

        /// <summary>
        /// Регистрация значения; если наблюдатель уже запросил его, берётся созданный раньше экземпляр.
        /// </summary>
        public void RegisterObservable<T>(ref Observable<T> observable)
        {
            if (_observables.TryGetValue(observable.Name, out var known))
            {
                observable = (Observable<T>)known;
                return;
            }

            _observables.Add(observable.Name, observable);
        }

        public IObserver<T> GetObserver<T>(string name)
        {
            if (!_observables.TryGetValue(name, out var known))
            {
                known = new Observable<T>(name, true);
                _observables.Add(name, known);
            }

            return (IObserver<T>)known;
        }
    }
}
