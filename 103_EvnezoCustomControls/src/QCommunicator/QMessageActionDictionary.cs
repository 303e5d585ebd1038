using System;
using System.Collections.Generic;
using System.Linq;

namespace EVNEZO.CustomControls.QCommunicator
{
    public class QMessageActionDictionary : QMessageActionDictionaryBase
    {
        /// <summary>
        /// Actions are held through weak references, so subscribing does not keep the subscriber
        /// alive.
        /// </summary>
        protected Dictionary<object, List<QWeakReference>> messageActionKeypairs;

        public QMessageActionDictionary()
        {
            messageActionKeypairs = new Dictionary<object, List<QWeakReference>>();
        }

        public override void SubscribeMessageActionKeypair(object message, Action<object> action)
        {
            if (message == null || action == null)
            {
                throw new ArgumentNullException("Either message or action is null");
            }
            if (!messageActionKeypairs.ContainsKey(message))
            {
                messageActionKeypairs[message] = new List<QWeakReference>();
            }
            messageActionKeypairs[message].Add(new QWeakReference(action));
        }

        /// <summary>
        /// Throws on a null message; returns an empty list for one never subscribed. Dead references are pruned on each
        /// lookup, and the entry is removed once none are left.
        /// </summary>
        public override List<Action<object>> GetLiveActions(object message)
        {
            List<Action<object>> actions = null;
            if (message != null)
            {
                if (messageActionKeypairs.ContainsKey(message))
                {
                    List<QWeakReference> storedActions = messageActionKeypairs[message];
                    actions = GetLiveActions(storedActions);
                    // Runs after pruning, so a message whose subscribers have all been collected
                    // is removed; a later broadcast of that message then gets an
                    // empty list.
                    UnSubscribeMessageActionKeypair(storedActions, message);
                }
                else
                {
                    actions = new List<Action<object>>();
                }
            }
            else
            {
                throw new ArgumentNullException("Argument message is null");
            }
            return actions;
        }

        protected override void UnSubscribeMessageActionKeypair(List<QWeakReference> storedActions, object message)
        {
            if (storedActions.Count == 0)
            {
                messageActionKeypairs.Remove(message);
            }
        }

        private static List<Action<object>> GetLiveActions(List<QWeakReference> storedActions)
        {
            List<Action<object>> actions = new List<Action<object>>();
            // Loops over a copy because dead references are removed from the stored list during
            // the loop.
            foreach (QWeakReference reference in storedActions.ToList())
            {
                if (reference.IsAlive)
                {
                    actions.Add(reference.GetActions());
                }
                else
                {
                    storedActions.Remove(reference);
                }
            }
            return actions;
        }
    }
}
