/*
 * Delivers events by reflection: a posted type goes to each registered object in registration
 * order, either through an EventHandler's own list or by invoking that object's methods marked
 * with a matching EventAttribute. Registering twice has no effect, and a target removed during a
 * Post is skipped for the rest of it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Events
{
    /// <summary>
    /// Delivers each posted event to the [Event] methods of the registered objects and to the
    /// handlers of the registered EventHandlers, in the order they registered.
    /// </summary>
    public class EventSystem
    {
        private static EventSystem _instance;

        private readonly List<object> _targets = new List<object>();

        public static EventSystem Instance
        {
            get { return _instance ?? (_instance = new EventSystem()); }
        }

        public void Register(object target)
        {
            if (!_targets.Contains(target))
                _targets.Add(target);
        }

        public void Unregister(object target)
        {
            _targets.Remove(target);
        }

        public void Post(EventAttributeType type, EventParamType param = null)
        {
            param = param ?? new EventParamType();
            // A handler can register or unregister targets mid-delivery because a copy is
            // iterated; the Contains check skips targets removed meanwhile, while newly added ones
            // only see later posts.
            foreach (var target in _targets.ToList())
            {
                if (!_targets.Contains(target))
                    continue;

                var handler = target as EventHandler;
                if (handler != null)
                {
                    handler.Handle(type, param);
                    continue;
                }

                // Methods are looked up again on every post, and each matched method must take one
                // parameter that accepts the param object, or Invoke throws.
                var methods = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(m => m.GetCustomAttributes<EventAttribute>().Any(a => a.Type == type));
                foreach (var method in methods)
                    method.Invoke(target, new object[] { param });
            }
        }
    }
}
