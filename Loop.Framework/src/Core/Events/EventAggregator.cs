/*
 * Creates each event type on its first request and caches it by its Type, so every later GetEvent
 * call for that type returns the same instance.
 */
using System;
using System.Collections.Generic;

namespace Loop.Framework.Core.Events
{
    /// <summary>
    /// Keeps one instance per event type for the life of the aggregator.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, object> _events = new Dictionary<Type, object>();

        public TEventType GetEvent<TEventType>() where TEventType : new()
        {
            // The lock keeps two threads that ask for the same new type from each creating and
            // storing a different instance.
            lock (_events)
            {
                if (!_events.TryGetValue(typeof(TEventType), out var existing))
                {
                    existing = new TEventType();
                    _events[typeof(TEventType)] = existing;
                }

                return (TEventType)existing;
            }
        }
    }
}
