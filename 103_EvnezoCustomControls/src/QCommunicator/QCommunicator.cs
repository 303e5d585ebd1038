/*
 * Delivers messages to subscribed callbacks on the thread that owns the communicator.
 * Subscriptions are kept in a QMessageActionDictionary keyed by the message object. Broadcast asks
 * it for the callbacks still alive and runs them in subscription order with the given parameter. A
 * Broadcast from another thread is not run there. It is re-posted to the owning Dispatcher, where
 * it takes the direct path.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;

namespace EVNEZO.CustomControls.QCommunicator
{
    public class QCommunicator : QCommunicatorBase
    {
        private QMessageActionDictionaryBase messageActionDictionary;

        public QCommunicator()
        {
            messageActionDictionary = new QMessageActionDictionary();
        }

        public override void Subscribe(object message, Action<object> action)
        {
            // Delegates to static methods have a null Target, so only instance callbacks can
            // subscribe.
            if (message == null || action == null || action.Target == null)
            {
                throw new ArgumentNullException("Message, action or target is null");
            }
            messageActionDictionary.SubscribeMessageActionKeypair(message, action);            
        }

        public override void Broadcast(object message, object actionParameter)
        {
            if (HasAccess())
            {
                List<Action<object>> actions = messageActionDictionary.GetLiveActions(message);
                InvokeActions(actions, actionParameter);
            }
            else
            {
                InvokeOnDispatcher(message, actionParameter);
            }                       
        }

        private void InvokeOnDispatcher(object message, object actionParameter)
        {
            // Send is the highest dispatcher priority, but the call returns at once, so the
            // callbacks run after the broadcasting thread has moved on.
            Dispatcher.BeginInvoke(new Action(() => { Broadcast(message, actionParameter); }),
                DispatcherPriority.Send);
        }

        private void InvokeActions(List<Action<object>> actions, object actionParameter)
        {
            if (actions != null)
            {
                actions.ForEach((action) =>
                {
                    action(actionParameter);
                });
            }
        }
    }
}
