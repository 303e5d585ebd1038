/*
 * Ties every communicator to the Dispatcher of the thread that constructs it, since
 * DispatcherObject captures that thread's dispatcher. HasAccess tells subclasses whether the
 * caller is on that thread.
 */
using System;
using System.Windows.Threading;

namespace EVNEZO.CustomControls.QCommunicator
{
    public abstract class QCommunicatorBase : DispatcherObject
    {
        private QMessageActionDictionaryBase messageActionDictionary;

        public abstract void Subscribe(object message, Action<object> action);
        public abstract void Broadcast(object message, object actionParameter);

        public QCommunicatorBase()
        {
            if (Dispatcher == null)
            {
                throw new InvalidOperationException("Dispatcher is needed for QCommunicator");
            }
        }

        protected bool HasAccess()
        {
            return CheckAccess();
        }
    }
}
