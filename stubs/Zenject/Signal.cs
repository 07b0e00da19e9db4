// Заглушка Zenject: сигналы с подписчиками и 0-3 аргументами.
using System;
using System.Collections.Generic;

namespace Zenject
{
    /// <summary>
    /// Основа сигнала: список подписчиков.
    /// </summary>
    public abstract class SignalBase<THandler> where THandler : Delegate
    {
        private readonly List<THandler> _handlers = new List<THandler>();

        public void Listen(THandler handler)
        {
            _handlers.Add(handler);
        }

        public void Unlisten(THandler handler)
        {
            _handlers.Remove(handler);
        }

        /// <summary>
        /// Копия подписчиков: подписка может меняться во время вызова.
        /// </summary>
        protected THandler[] Handlers()
        {
            return _handlers.ToArray();
        }
    }

    public class Signal : SignalBase<Action>
    {
        public void Fire()
        {
            foreach (var handler in Handlers())
            {
                handler();
            }
        }
    }

    public class Signal<T1> : SignalBase<Action<T1>>
    {
        public void Fire(T1 arg1)
        {
            foreach (var handler in Handlers())
            {
                handler(arg1);
            }
        }
    }

    public class Signal<T1, T2> : SignalBase<Action<T1, T2>>
    {
        public void Fire(T1 arg1, T2 arg2)
        {
            foreach (var handler in Handlers())
            {
                handler(arg1, arg2);
            }
        }
    }

    public class Signal<T1, T2, T3> : SignalBase<Action<T1, T2, T3>>
    {
        public void Fire(T1 arg1, T2 arg2, T3 arg3)
        {
            foreach (var handler in Handlers())
            {
                handler(arg1, arg2, arg3);
            }
        }
    }
}
