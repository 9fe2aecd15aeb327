using System;
using System.Collections.Generic;

namespace Loop.Framework.Core.Events
{
    /// <summary>
    /// An event with a payload of type T, handed out by the event aggregator; Publish calls every
    /// subscriber on the publishing thread.
    /// </summary>
    public class PubSubEvent<T>
    {
        private readonly List<Action<T>> _subscribers = new List<Action<T>>();

        public void Subscribe(Action<T> action)
        {
            lock (_subscribers)
            {
                _subscribers.Add(action);
            }
        }

        public void Unsubscribe(Action<T> action)
        {
            lock (_subscribers)
            {
                _subscribers.Remove(action);
            }
        }

        public void Publish(T payload)
        {
            Action<T>[] subscribers;
            lock (_subscribers)
            {
                subscribers = _subscribers.ToArray();
            }

            foreach (var subscriber in subscribers)
            {
                subscriber(payload);
            }
        }
    }
}
