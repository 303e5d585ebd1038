/*
 * Turns a notification into either a callback or a relay. An observer built with a delegate
 * invokes it, while one built with a GenericNotifier forwards the value to that notifier's own
 * observers, so notifiers can be chained.
 */
using System;

namespace CSTCore.Utils
{
    public class GenericObserver<T> : IObserver<T> where T : IDeepCopyable<T>
    {
        public delegate void NotifyObserverCallback(T arg);
        NotifyObserverCallback notifyObserverCallback;

        GenericNotifier<T> genericNotifier;
        public GenericObserver(NotifyObserverCallback notifyObserverCallback)
        {
            this.notifyObserverCallback = notifyObserverCallback;
        }

        public GenericObserver(GenericNotifier<T> genericNotifier)
        {
            this.genericNotifier = genericNotifier;
        }

        /// <summary>
        /// This method notifies its observers when it receives a notification 
        /// </summary>
        public void NotifyObserver(T arg)
        {
            // The callback takes precedence when set. Otherwise the value is forwarded, and the
            // notifier makes a deep copy for each downstream observer.
            if(notifyObserverCallback != null)
            {
                notifyObserverCallback(arg);
            }
            else
            {
                genericNotifier.NotifyObservers(arg);
            }
        }
    }
}
