/*
 * Routes published objects to subscribers by the message's runtime type. SubscribeMessages
 * registers an object under the type argument of each ISubscriber<T> interface it implements.
 * PublishMessage calls OnMessage on every object registered for the exact runtime type.
 * UnsubscribeMessages removes an object from every list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RALNOZA.QRCT.ModuleLib.MessageBus
{
    public class MessageBus : IMessageBus
    {
        /// <summary>
        /// Maps a message type to the objects subscribed to it. One object can appear under several
        /// types.
        /// </summary>
        private IDictionary<Type, List<object>> InvocationList;

        public MessageBus()
        {
            InvocationList = new Dictionary<Type, List<object>>();
        }

        public void PublishMessage<TMessageType>(TMessageType messageToPublish)
        {
            // The lookup uses the exact runtime type, so a subscriber to a base type does not
            // receive derived messages. A null message throws on GetType.
            if (InvocationList.ContainsKey(messageToPublish.GetType()))
            {
                List<object> subscribers = InvocationList[messageToPublish.GetType()];
                // Iterating a copy lets handlers subscribe or unsubscribe during a publish without
                // breaking the loop.
                foreach (object subscriber in subscribers.ToList())
                {
                    // If the runtime type differs from TMessageType, this cast yields null and the
                    // handler for the runtime type is invoked through reflection.
                    ISubscriber<TMessageType> messageSubscriber = subscriber as ISubscriber<TMessageType>;
                    if (messageSubscriber != null)
                        messageSubscriber.OnMessage(messageToPublish);
                    else
                        typeof(ISubscriber<>).MakeGenericType(messageToPublish.GetType())
                            .GetMethod("OnMessage").Invoke(subscriber, new object[] { messageToPublish });
                }
            }
        }

        public void SubscribeMessages(object subscriber)
        {
            Type subscriberType = subscriber.GetType();
            Type[] interfaces = subscriberType.GetInterfaces();
            foreach (Type interfaceType in interfaces)
            {
                // This compares only the simple generic name "ISubscriber`1", not the namespace.
                if (interfaceType.Name == typeof(ISubscriber<>).Name)
                {
                    Type messageType = interfaceType.GetGenericArguments()[0];
                    if (InvocationList.ContainsKey(messageType))
                    {
                        List<object> subscribers = InvocationList[messageType];
                        // Subscribing the same object twice adds it twice, so it receives each
                        // message twice.
                        subscribers.Add(subscriber);
                    }
                    else
                    {
                        InvocationList[messageType] = new List<object>();
                        List<object> subscribers = InvocationList[messageType];
                        subscribers.Add(subscriber);
                    }
                }
            }
        }

        public void UnsubscribeMessages(object subscriber)
        {
            foreach (KeyValuePair<Type, List<object>> entry in InvocationList)
            {
                List<object> subscribers = entry.Value;
                // List.Remove drops only the first occurrence per type, so a doubled subscription
                // needs two calls.
                if (subscribers.Contains(subscriber))
                    subscribers.Remove(subscriber);
            }
        }
    }
}
