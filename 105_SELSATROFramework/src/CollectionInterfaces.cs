/*
 * Declares generic contracts for registering observers, notifying them with a value of type T, and
 * deep copying.
 */
using System;

namespace SELSATRO.Framework
{
    public interface IObservable<T>
    {
        void RegisterObserver(IObserver<T> observer);

        void UnregisterObserver(IObserver<T> observer);
    }

    public interface IObserver<T>
    {
        void NotifyObserver(T arg);
    }

    public interface IDeepCopyable<T>
    {
        T DeepCopy();
    }
}
