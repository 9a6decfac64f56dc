using System;
using System.Collections.Generic;
using System.Linq;

namespace Events
{
    /// <summary>
    /// Handlers added by owner and event type; registered with EventSystem, it hands each event
    /// to the handlers of that type.
    /// </summary>
    public class EventHandler
    {
        private readonly List<Tuple<object, EventAttributeType, Action<EventParamType>>> _handlers =
            new List<Tuple<object, EventAttributeType, Action<EventParamType>>>();

        public void AddHandler(object owner, EventAttributeType type, Action<EventParamType> handler)
        {
            _handlers.Add(Tuple.Create(owner, type, handler));
        }

        public void RemoveHandler(object owner)
        {
            _handlers.RemoveAll(h => h.Item1 == owner);
        }

        public void Handle(EventAttributeType type, EventParamType param)
        {
            foreach (var handler in _handlers.Where(h => h.Item2 == type).ToList())
            {
                if (_handlers.Contains(handler))
                    handler.Item3(param);
            }
        }
    }
}
