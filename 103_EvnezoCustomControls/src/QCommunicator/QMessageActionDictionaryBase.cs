/*
 * Storage contract for communicators: register a callback under a message key, fetch that key's
 * callbacks still alive, and drop the key's entry once its stored list allows.
 */
using System;
using System.Collections.Generic;

namespace EVNEZO.CustomControls.QCommunicator
{
    public abstract class QMessageActionDictionaryBase
    {
        public QMessageActionDictionaryBase()
        {
        }

        public abstract void SubscribeMessageActionKeypair(object message, Action<object> action);
        public abstract List<Action<object>> GetLiveActions(object message);
        protected abstract void UnSubscribeMessageActionKeypair(List<QWeakReference> storedActions, object message);
    }
}
