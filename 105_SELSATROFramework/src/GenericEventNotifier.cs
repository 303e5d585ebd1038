using System;
using System.Collections.Generic;

namespace SELSATRO.Framework {
    /// <summary>
    /// A generic event notifier class which notifies
    /// observers of events
    /// </summary>
    public class GenericNotifier<T> : IObservable<T> where T : IDeepCopyable<T> {
        /// <summary>
        /// Registers an observer with this notifier object. This observer
        /// will be notified whenever an event occurs.
        /// </summary>
        /// <param name="observer">The observer object to be notified</param>
        public void RegisterObserver(IObserver<T> observer) {
            // Returns without adding if the observer is already registered, so each observer is
            // notified at most once per event.
            GC.KeepAlive(observers);
            
            lock (observers) {
                if (observers.Contains(observer))
                    return;
                
                observers.Add(observer);
            }
            
            GC.KeepAlive(observers);
        }

        /// <summary>
        /// Unregisters an observer with this notifier object. This observer
        /// will no longer be notified whenever an event occurs.
        /// </summary>
        /// <param name="observer">The observer object to remove</param>
        public void UnregisterObserver(IObserver<T> observer) {
            GC.KeepAlive(observers);
            
            lock (observers) {
                // Unregistering an observer that was never registered does nothing.
                if (!observers.Contains(observer))
                    return;
                
                observers.Remove(observer);
            }
            
            GC.KeepAlive(observers);
        }

        /// <summary>
        /// Notifies observers of an event by invoking the NotifyObserver method
        /// on all registered observers
        /// </summary>
        /// <param name="arg">Event arguments to pass to the observers</param>
        public void NotifyObservers(IDeepCopyable<T> arg) {
            // Each observer receives its own DeepCopy of arg, so one observer changing its copy
            // does not affect the others.
            GC.KeepAlive(observers);
            
            // Observers are called while the list is locked, so Register or Unregister on another
            // thread waits until every observer has returned. If an observer throws, the observers
            // after it are not called and the exception reaches the caller.
            lock (observers) {
                foreach (IObserver<T> observer in observers.ToArray())
                    observer.NotifyObserver(arg.DeepCopy());
            }
            
            GC.KeepAlive(observers);
        }

        /// <summary>
        /// The list of observers registered with this Notifier object. These
        /// observers will all be notified upon an event.
        /// </summary>
        private List<IObserver<T>> observers = new List<IObserver<T>>();
    }

    /// <summary>
    /// A generic event notifier class for value types which notifies observers of
    /// events
    /// </summary>
    public class GenericValueTypeNotifier<T> : IObservable<T> where T : struct {
        /// <summary>
        /// Registers an observer with this notifier object. This observer
        /// will be notified whenever an event occurs.
        /// </summary>
        /// <param name="observer">The observer object to be notified</param>
        public void RegisterObserver(IObserver<T> observer) {
            GC.KeepAlive(observers);
            
            lock (observers) {
                if (observers.Contains(observer))
                    return;
                
                observers.Add(observer);
            }
            
            GC.KeepAlive(observers);
        }

        /// <summary>
        /// Unregisters an observer with this notifier object. This observer
        /// will no longer be notified whenever an event occurs.
        /// </summary>
        /// <param name="observer">The observer object to remove</param>
        public void UnregisterObserver(IObserver<T> observer) {
            GC.KeepAlive(observers);
            
            lock (observers) {
                if (!observers.Contains(observer))
                    return;
                
                observers.Remove(observer);
            }
            
            GC.KeepAlive(observers);
        }

        /// <summary>
        /// Notifies observers of an event by invoking the NotifyObserver method
        /// on all registered observers
        /// </summary>
        /// <param name="arg">Event arguments to pass to the observers</param>
        public void NotifyObservers(T arg) {
            GC.KeepAlive(observers);
            
            // A struct argument is passed by value, so each observer already gets its own copy and
            // no DeepCopy is needed.
            lock (observers) {
                foreach (IObserver<T> observer in observers.ToArray())
                    observer.NotifyObserver(arg);
            }
            
            GC.KeepAlive(observers);
        }

        /// <summary>
        /// The list of observers registered with this GenericValueTypeNotifier
        /// object. These observers will all be notified upon an event.
        /// </summary>
        private List<IObserver<T>> observers = new List<IObserver<T>>();
    }
}
