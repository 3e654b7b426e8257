// Stand-in for the Unity engine: coroutines and yield instructions, resumed by the player loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal string m_MethodName, m_InvokeName;
        internal bool m_Done;
        internal object m_Wait;
        internal int m_YieldFrame;
        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float m_WaitUntil = -1f;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public override bool keepWaiting
        {
            get
            {
                if (m_WaitUntil < 0f) m_WaitUntil = Time.realtimeSinceStartup + waitTime;
                bool wait = Time.realtimeSinceStartup < m_WaitUntil;
                if (!wait) m_WaitUntil = -1f;
                return wait;
            }
        }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => !m_Predicate();
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => m_Predicate();
    }

    internal static class Coroutines
    {
        internal enum WaitPhase { Update, FixedUpdate, EndOfFrame }
        static readonly List<Coroutine> s_Running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + (owner ? owner.name : "null") + "' is inactive!");
                return null;
            }
            var c = new Coroutine { m_Owner = owner, m_Routine = routine };
            c.m_Stack.Push(routine);
            s_Running.Add(c);
            Step(c);
            return c;
        }

        internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in s_Running.ToArray()) if (c.m_Owner == (object)owner && match(c)) Finish(c);
        }
        internal static void StopAll(MonoBehaviour owner) => Stop(owner, c => true);
        internal static bool Any(MonoBehaviour owner, Predicate<Coroutine> match) => s_Running.Exists(c => c.m_Owner == (object)owner && match(c));
        static void Finish(Coroutine c) { c.m_Done = true; c.m_Stack.Clear(); s_Running.Remove(c); }

        // Advances the coroutine until it yields something that must wait.
        static void Step(Coroutine c)
        {
            c.m_Wait = null;
            while (!c.m_Done && c.m_Stack.Count > 0)
            {
                IEnumerator top = c.m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex, c.m_Owner); Finish(c); return; }
                if (c.m_Done) return;
                if (!more) { c.m_Stack.Pop(); continue; }
                object y = top.Current;
                if (top is CustomYieldInstruction) y = Frame;
                if (y is IEnumerator nested) { c.m_Stack.Push(nested); continue; }
                if (y is WaitForSeconds ws) y = new Timer { until = Time.time + ws.m_Seconds };
                c.m_Wait = y ?? Frame;
                c.m_YieldFrame = Time.frameCount;
                return;
            }
            Finish(c);
        }
        static readonly object Frame = new object();
        sealed class Timer { public float until; }

        internal static void Resume(WaitPhase phase)
        {
            foreach (Coroutine c in s_Running.ToArray())
            {
                if (c.m_Done) continue;
                // Only a destroyed owner finishes a coroutine here, so one whose owner's game
                // object is merely deactivated keeps being resumed by this loop. Unity also stops
                // a MonoBehaviour's coroutines when its game object is deactivated.
                if (!c.m_Owner) { Finish(c); continue; }
                if (Ready(c, phase)) Step(c);
            }
        }
        static bool Ready(Coroutine c, WaitPhase phase)
        {
            switch (c.m_Wait)
            {
                case WaitForEndOfFrame _: return phase == WaitPhase.EndOfFrame;
                case WaitForFixedUpdate _: return phase == WaitPhase.FixedUpdate;
            }
            if (phase != WaitPhase.Update) return false;
            switch (c.m_Wait)
            {
                case Timer t: return Time.time >= t.until && Time.frameCount > c.m_YieldFrame;
                case Coroutine other: return other.m_Done;
                case AsyncOperation op: return op.isDone;
                default: return Time.frameCount > c.m_YieldFrame;
            }
        }
    }
}
