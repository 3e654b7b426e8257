// Stand-in for DOTween's static entry point (DOTween is not served by a registry). Tweens run on the
// engine loop: a hidden object made on the first tween advances them all in its Update.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        static readonly List<Tween> running = new List<Tween>();
        static DOTweenUpdater updater;

        internal static void Add(Tween tween)
        {
            if (updater == null)
            {
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                updater = go.AddComponent<DOTweenUpdater>();
            }
            if (!running.Contains(tween)) running.Add(tween);
        }

        internal static void Remove(Tween tween)
        {
            running.Remove(tween);
        }

        internal static void Update(float deltaTime, float unscaledDeltaTime)
        {
            foreach (var tween in running.ToArray())
            {
                if (!running.Contains(tween)) continue;
                // A tween whose target was destroyed is dropped, as is one whose target throws.
                if (tween.target is UnityEngine.Object o && o == null) tween.killed = true;
                else
                {
                    try { tween.Tick(tween.ignoreTimeScale ? unscaledDeltaTime : deltaTime); }
                    catch (Exception e) { Debug.LogWarning("DOTween: tween dropped: " + e.Message); tween.killed = true; }
                }
                if (tween.killed) running.Remove(tween);
            }
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new Tweener(null, duration, () => { float from = getter(); return t => setter(from + (endValue - from) * t); });
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return new Tweener(null, duration, () => { int from = getter(); return t => setter((int)Math.Round(from + (endValue - from) * (double)t)); });
        }

        public static Tweener To(DOGetter<long> getter, DOSetter<long> setter, long endValue, float duration)
        {
            return new Tweener(null, duration, () => { long from = getter(); return t => setter((long)Math.Round(from + (endValue - from) * (double)t)); });
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        /// <summary>Kills every running tween without completing it.</summary>
        public static int KillAll()
        {
            var all = running.ToArray();
            running.Clear();
            foreach (var tween in all) tween.Kill();
            return all.Length;
        }

        /// <summary>Drops every tween without completing it.</summary>
        public static void Clear()
        {
            KillAll();
        }

        internal static int Kill(object target, bool complete)
        {
            var hit = running.FindAll(tween => tween.target == target);
            foreach (var tween in hit) { tween.Kill(complete); running.Remove(tween); }
            return hit.Count;
        }
    }

    /// <summary>The hidden engine object whose Update drives the tweens.</summary>
    internal class DOTweenUpdater : MonoBehaviour
    {
        void Update()
        {
            DOTween.Update(Time.deltaTime, Time.unscaledDeltaTime);
        }
    }
}
