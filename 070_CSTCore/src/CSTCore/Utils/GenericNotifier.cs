/*
 * Delivers a value to a list of registered observers, in two forms. GenericNotifier hands every
 * observer the result of its own DeepCopy call, while GenericValueTypeNotifier passes the argument
 * through unchanged and has no copy constraint. Both guard their observer list by locking the list
 * itself, so registration, removal and notification from different threads run one at a time. A
 * finalizer empties the list when a notifier is collected.
 */
using CSTCore.Logging;
using System;
using System.Collections.Generic;

namespace CSTCore.Utils
{
    public class GenericNotifier<T> : IObservable<T> where T : IDeepCopyable<T>
    {
        /// <summary>
        /// Locked by every member. Each observer is held at most once, because registration skips
        /// one the list already Contains, compared with its Equals.
        /// </summary>
        List<IObserver<T>> observers = new List<IObserver<T>>();

        public void RegisterObserver(IObserver<T> observer)
        {
            lock (observers)
            {
                if (observers.Contains(observer))
                {
                    return;
                }

                observers.Add(observer);
            }
        }

        public void UnregisterObserver(IObserver<T> observer)
        {
            lock (observers) {
                // Unregistering an observer that is not present does nothing rather than raising
                // an error.
                if (!observers.Contains(observer))
                {
                    return;
                }

                observers.Remove(observer);
            }
        }

        public void UnregisterAllObservers()
        {
            lock (observers)
            {                
                observers.Clear();
            }
        }

        public void NotifyObservers(IDeepCopyable<T> arg)
        {
            lock (observers)
            {
                // Observers are called while the lock is held. The lock is re-entrant, and the
                // foreach walks a copy of the list, so an observer may register or unregister
                // on this notifier from its callback.
                foreach (var observer in observers.ToArray())
                {
                    // DeepCopy is called again for each observer and only its result is passed, so
                    // no observer is handed arg itself.
                    observer.NotifyObserver(arg.DeepCopy());
                }
            }
        }

        /// <summary>
        /// Runs when the garbage collector finalizes the notifier, and empties the observer list
        /// under the same lock.
        /// </summary>
        ~GenericNotifier()
        {
            UnregisterAllObservers();
        }
    }

    public class GenericValueTypeNotifier<T> : IObservable<T> 
    {
        List<IObserver<T>> observers = new List<IObserver<T>>();

        public void RegisterObserver(IObserver<T> observer)
        {
            lock (observers)
            {
                if (observers.Contains(observer))
                {
                    return;
                }

                observers.Add(observer);
            }
        }

        public void UnregisterObserver(IObserver<T> observer)
        {
            lock (observers)
            {
                if (!observers.Contains(observer))
                {
                    return;
                }

                observers.Remove(observer);
            }
        }

        public void UnregisterAllObservers()
        {
            lock (observers)
            {
                observers.Clear();
            }
        }

        public void NotifyObservers(T arg)
        {
            lock (observers)
            {
                // Uses the same re-entrant lock and array snapshot as GenericNotifier, but every
                // observer receives the very arg value given, with no copy made.
                foreach (var observer in observers.ToArray())
                {
                    observer.NotifyObserver(arg);
                }
            }
        }

        ~GenericValueTypeNotifier()
        {
            UnregisterAllObservers();
        }
    }
}
