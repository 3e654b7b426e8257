/*
 * Maps each key to a list of delegates stored untyped. The typed AddEvent, RemoveEvent and OnEvent
 * overloads only choose the delegate type, and OnEvent picks listeners out by a runtime cast to
 * that type. So a listener added as Action<long> never runs from OnEvent(key, 5), where A is
 * inferred as int.
 */
using System;
using System.Collections.Generic;

namespace Util.EventSystem
{
    /// <summary>
    /// Event bus keyed by an enum: listeners are added and removed per key, and OnEvent calls, in
    /// the order they were added, the listeners of that key whose argument types match the call.
    /// </summary>
    public class EventControler<T>
    {
        private readonly Dictionary<T, List<Delegate>> m_events = new Dictionary<T, List<Delegate>>();

        /// <summary>
        /// A null handler is ignored; the same handler added twice is stored twice and then runs
        /// twice per event.
        /// </summary>
        private void Add(T type, Delegate handler)
        {
            if (handler == null)
            {
                return;
            }
            List<Delegate> list;
            if (!m_events.TryGetValue(type, out list))
            {
                list = new List<Delegate>();
                m_events.Add(type, list);
            }
            list.Add(handler);
        }

        /// <summary>
        /// List.Remove drops only the first entry equal to handler, matched by method and target,
        /// so a fresh lambda with the same body removes nothing. The key keeps its list even when
        /// that list becomes empty.
        /// </summary>
        private void Remove(T type, Delegate handler)
        {
            List<Delegate> list;
            if (handler != null && m_events.TryGetValue(type, out list))
            {
                list.Remove(handler);
            }
        }

        private List<Delegate> Get(T type)
        {
            List<Delegate> list;
            // Returns a copy so listeners may add or remove during dispatch without breaking the
            // foreach: a listener added then does not run until the next event, and one removed
            // still runs this time. Gives null for a missing or empty key.
            return m_events.TryGetValue(type, out list) && list.Count > 0 ? new List<Delegate>(list) : null;
        }

        public void AddEvent(T type, Action handler) { Add(type, handler); }
        public void AddEvent<A>(T type, Action<A> handler) { Add(type, handler); }
        public void AddEvent<A, B>(T type, Action<A, B> handler) { Add(type, handler); }
        public void AddEvent<A, B, C>(T type, Action<A, B, C> handler) { Add(type, handler); }
        public void AddEvent<A, B, C, D>(T type, Action<A, B, C, D> handler) { Add(type, handler); }

        /// <summary>
        /// Drops every listener of that key at once, whatever their types.
        /// </summary>
        public void RemoveEvent(T type) { m_events.Remove(type); }
        public void RemoveEvent(T type, Action handler) { Remove(type, handler); }
        public void RemoveEvent<A>(T type, Action<A> handler) { Remove(type, handler); }
        public void RemoveEvent<A, B>(T type, Action<A, B> handler) { Remove(type, handler); }
        public void RemoveEvent<A, B, C>(T type, Action<A, B, C> handler) { Remove(type, handler); }
        public void RemoveEvent<A, B, C, D>(T type, Action<A, B, C, D> handler) { Remove(type, handler); }

        public void OnEvent(T type)
        {
            List<Delegate> list = Get(type);
            if (list == null) return;
            // A listener that throws stops the loop, so later listeners for that key are skipped
            // for this event.
            foreach (Delegate d in list)
            {
                Action a = d as Action;
                if (a != null) a();
            }
        }

        public void OnEvent<A>(T type, A arg1)
        {
            List<Delegate> list = Get(type);
            if (list == null) return;
            foreach (Delegate d in list)
            {
                Action<A> a = d as Action<A>;
                if (a != null) a(arg1);
            }
        }

        public void OnEvent<A, B>(T type, A arg1, B arg2)
        {
            List<Delegate> list = Get(type);
            if (list == null) return;
            foreach (Delegate d in list)
            {
                Action<A, B> a = d as Action<A, B>;
                if (a != null) a(arg1, arg2);
            }
        }

        public void OnEvent<A, B, C>(T type, A arg1, B arg2, C arg3)
        {
            List<Delegate> list = Get(type);
            if (list == null) return;
            foreach (Delegate d in list)
            {
                Action<A, B, C> a = d as Action<A, B, C>;
                if (a != null) a(arg1, arg2, arg3);
            }
        }

        public void OnEvent<A, B, C, D>(T type, A arg1, B arg2, C arg3, D arg4)
        {
            List<Delegate> list = Get(type);
            if (list == null) return;
            foreach (Delegate d in list)
            {
                Action<A, B, C, D> a = d as Action<A, B, C, D>;
                if (a != null) a(arg1, arg2, arg3, arg4);
            }
        }

        public void Clear()
        {
            m_events.Clear();
        }
    }
}
