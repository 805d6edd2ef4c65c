// Stand-in for the maker's Com.Common event bus (not served by any registry): handlers are
// subscribed per event type and called synchronously, in subscription order, by Publish.
using System;
using System.Collections.Generic;

namespace Com.Common
{
    public interface IEvent { }

    public interface IEventHandler<T> where T : IEvent
    {
        void Handle(T evt);
    }

    public class EventBus
    {
        public static EventBus Instance => CommonHelper.CreateSingleInstance<EventBus>();

        private readonly Dictionary<Type, List<object>> _handlers = new Dictionary<Type, List<object>>();

        public void Subscribe<T>(IEventHandler<T> handler) where T : IEvent
        {
            lock (_handlers)
            {
                if (!_handlers.TryGetValue(typeof(T), out var list))
                {
                    _handlers[typeof(T)] = list = new List<object>();
                }
                list.Add(handler);
            }
        }

        public void Publish<T>(T evt) where T : IEvent
        {
            List<object> list;
            lock (_handlers)
            {
                if (!_handlers.TryGetValue(evt.GetType(), out list))
                {
                    return;
                }
                list = new List<object>(list);
            }
            foreach (IEventHandler<T> handler in list)
            {
                handler.Handle(evt);
            }
        }
    }
}
