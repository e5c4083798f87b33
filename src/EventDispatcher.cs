using System;
using System.Collections.Generic;

namespace Reg
{
    /// <summary>
    /// Sends each event to the listeners registered for its type at the moment it is sent, so a
    /// listener may add or remove listeners meanwhile. A listener whose T the event is not is skipped.
    /// </summary>
    public static class EventDispatcher
    {
        private static readonly Dictionary<AppEventType, List<KeyValuePair<Delegate, Action<AppEvent>>>> listeners =
            new Dictionary<AppEventType, List<KeyValuePair<Delegate, Action<AppEvent>>>>();

        public static void AddEventListener<T>(AppEventType type, AppEventListener<T> listener) where T : AppEvent
        {
            List<KeyValuePair<Delegate, Action<AppEvent>>> list;
            if (!listeners.TryGetValue(type, out list))
            {
                list = new List<KeyValuePair<Delegate, Action<AppEvent>>>();
                listeners.Add(type, list);
            }
            list.Add(new KeyValuePair<Delegate, Action<AppEvent>>(listener, e =>
            {
                T t = e as T;
                if (t != null)
                {
                    listener(t);
                }
            }));
        }

        public static void RemoveEventListener<T>(AppEventType type, AppEventListener<T> listener) where T : AppEvent
        {
            List<KeyValuePair<Delegate, Action<AppEvent>>> list;
            if (listeners.TryGetValue(type, out list))
            {
                int i = list.FindIndex(p => p.Key.Equals(listener));
                if (i >= 0)
                {
                    list.RemoveAt(i);
                }
            }
        }

        public static void DispatchEvent(AppEventType type)
        {
            Send(new AppEvent(type));
        }

        public static void DispatchEventWith<T>(AppEventType type, T data)
        {
            Send(new AppEvent<T>(type, data));
        }

        private static void Send(AppEvent e)
        {
            List<KeyValuePair<Delegate, Action<AppEvent>>> list;
            if (listeners.TryGetValue(e.Type, out list))
            {
                foreach (var p in list.ToArray())
                {
                    p.Value(e);
                }
            }
        }
    }
}
