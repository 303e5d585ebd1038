/*
 * Delivers each notification either to a callback or, when built around a GenericNotifier, passes
 * it on to that notifier's observers so that notifiers can be chained.
 */
namespace SELSATRO.Framework
{
	public class GenericObserver<T> : IObserver<T> where T : IDeepCopyable<T>
	{
		public delegate void NotifyObserverCallback(T arg);

		private NotifyObserverCallback notifyObserverCallback;

		private GenericNotifier<T> genericNotifier;

		public GenericObserver(NotifyObserverCallback notifyObserverCallback)
		{
			this.notifyObserverCallback = notifyObserverCallback;
		}

		public GenericObserver(GenericNotifier<T> genericNotifier)
		{
			this.genericNotifier = genericNotifier;
		}

		public void NotifyObserver(T arg)
		{
			// Each constructor sets only one of the two fields, so this test picks the mode, and a
			// callback observer never reaches the notifier.
			if (notifyObserverCallback != null)
			{
				notifyObserverCallback(arg);
				return;
			}

			genericNotifier.NotifyObservers(arg);
		}
	}
}
