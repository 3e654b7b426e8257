// Stand-in for DOTween's tween core (DOTween is not served by a registry): a tween moves a value over
// its duration on the engine loop (see DOTween.cs), with delay, loops, easing and callbacks.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    /// <summary>The curves the client names; any other value runs linear.</summary>
    public enum Ease { Linear, InSine, InQuad, OutQuad, InQuart, OutQuart, InQuint, InCirc, InBounce, OutBounce }

    public abstract class Tween
    {
        internal object target;
        internal float duration, delay;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool ignoreTimeScale, isPlaying = true, killed, inSequence;
        internal TweenCallback onComplete, onUpdate, onStepComplete;
        bool started;
        float delayLeft = -1f, elapsed;
        int completedLoops;

        /// <summary>Reads the start values; runs once, when the delay is over.</summary>
        internal virtual void Startup() { }

        /// <summary>Puts the target where it is at the given second of one loop.</summary>
        internal abstract void Apply(float position);

        /// <summary>Total length inside a sequence (infinite loops count once).</summary>
        internal float FullDuration => delay + duration * Math.Max(loops, 1);

        /// <summary>Advances by dt seconds; true once the tween has completed.</summary>
        internal bool Tick(float dt)
        {
            if (killed) return true;
            if (!isPlaying) return false;
            if (delayLeft < 0f) delayLeft = delay;
            if (delayLeft > 0f)
            {
                delayLeft -= dt;
                if (delayLeft > 0f) return false;
                dt = -delayLeft;
                delayLeft = 0f;
            }
            if (!started) { started = true; Startup(); }
            elapsed += dt;
            while (duration <= 0f || elapsed >= duration)
            {
                completedLoops++;
                if (loops >= 0 && completedLoops >= loops || duration <= 0f)
                {
                    elapsed = duration;
                    completedLoops--;
                    Apply(LoopPosition(duration, completedLoops));
                    onUpdate?.Invoke();
                    onStepComplete?.Invoke();
                    Complete();
                    return killed; // OnComplete may have restarted it
                }
                elapsed -= duration;
                onStepComplete?.Invoke();
            }
            Apply(LoopPosition(elapsed, completedLoops));
            onUpdate?.Invoke();
            return false;
        }

        float LoopPosition(float t, int loop)
        {
            return loopType == LoopType.Yoyo && loop % 2 == 1 ? duration - t : t;
        }

        void Complete()
        {
            killed = true;
            onComplete?.Invoke();
        }

        /// <summary>Stops the tween; with complete, it first jumps to its end and fires OnComplete.</summary>
        public void Kill(bool complete = false)
        {
            if (killed) return;
            if (complete)
            {
                if (!started) { started = true; Startup(); }
                Apply(LoopPosition(duration, Math.Max(loops, 1) - 1));
                Complete();
            }
            killed = true;
        }

        /// <summary>Goes back to the start values and plays again, waiting the delay first unless includeDelay is false.</summary>
        public virtual void Restart(bool includeDelay = true)
        {
            if (started) Apply(0f);
            elapsed = 0f;
            completedLoops = 0;
            delayLeft = includeDelay ? -1f : 0f;
            killed = false;
            isPlaying = true;
            if (!inSequence) DOTween.Add(this);
        }

        /// <summary>True while the tween runs: not paused, completed nor killed.</summary>
        public bool IsPlaying() => isPlaying && !killed;

        /// <summary>Length in seconds without the delay; with includeLoops, of all loops (infinite for endless loops).</summary>
        public float Duration(bool includeLoops = true)
        {
            return !includeLoops ? duration : loops < 0 ? float.PositiveInfinity : duration * loops;
        }

        /// <summary>Seconds played so far over all loops, without the delay.</summary>
        public float fullPosition => completedLoops * duration + elapsed;

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.InSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return t * (2f - t);
                case Ease.InQuart: return t * t * t * t;
                case Ease.OutQuart: return 1f - (1f - t) * (1f - t) * (1f - t) * (1f - t);
                case Ease.InQuint: return t * t * t * t * t;
                case Ease.InCirc: return 1f - (float)Math.Sqrt(1f - t * t);
                case Ease.InBounce: return 1f - OutBounce(1f - t);
                case Ease.OutBounce: return OutBounce(t);
                default: return t;
            }
        }

        static float OutBounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1f / d) return n * t * t;
            if (t < 2f / d) return n * (t -= 1.5f / d) * t + 0.75f;
            if (t < 2.5f / d) return n * (t -= 2.25f / d) * t + 0.9375f;
            return n * (t -= 2.625f / d) * t + 0.984375f;
        }
    }

    /// <summary>A tween of one value: startup reads the start value and gives back the setter for an eased 0..1 progress.</summary>
    public class Tweener : Tween
    {
        readonly Func<Action<float>> startup;
        Action<float> setter;

        internal Tweener(object target, float duration, Func<Action<float>> startup)
        {
            this.target = target;
            this.duration = duration;
            this.startup = startup;
            DOTween.Add(this);
        }

        internal override void Startup()
        {
            setter = startup();
        }

        internal override void Apply(float position)
        {
            setter(Evaluate(ease, duration > 0f ? position / duration : 1f));
        }
    }

    /// <summary>Tweens and callbacks laid on one timeline.</summary>
    public class Sequence : Tween
    {
        readonly List<(float at, Tween tween, TweenCallback callback)> items = new List<(float, Tween, TweenCallback)>();
        readonly List<float> clocks = new List<float>();
        float lastAppendAt;

        internal Sequence()
        {
            ease = Ease.Linear;
            DOTween.Add(this);
        }

        void Add(float at, Tween tween, TweenCallback callback)
        {
            if (tween != null)
            {
                tween.inSequence = true;
                tween.loops = Math.Max(tween.loops, 1);
                DOTween.Remove(tween);
                duration = Math.Max(duration, at + tween.FullDuration);
            }
            else
                duration = Math.Max(duration, at);
            items.Add((at, tween, callback));
            clocks.Add(-1f);
        }

        public Sequence Append(Tween tween)
        {
            lastAppendAt = duration;
            Add(duration, tween, null);
            return this;
        }

        /// <summary>Starts the tween together with the last appended one.</summary>
        public Sequence Join(Tween tween)
        {
            Add(lastAppendAt, tween, null);
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            Add(duration, null, callback);
            return this;
        }

        public override void Restart(bool includeDelay = true)
        {
            for (int i = items.Count - 1; i >= 0; i--)
            {
                clocks[i] = -1f;
                items[i].tween?.Restart();
            }
            base.Restart(includeDelay);
        }

        internal override void Apply(float position)
        {
            position = Evaluate(ease, duration > 0f ? position / duration : 1f) * duration;
            for (int i = 0; i < items.Count; i++)
            {
                var item = items[i];
                if (position < item.at || clocks[i] >= 0f && item.callback != null) continue;
                float local = position - item.at;
                if (item.callback != null)
                {
                    clocks[i] = local;
                    item.callback();
                }
                else if (!item.tween.killed)
                {
                    float dt = local - Math.Max(clocks[i], 0f);
                    clocks[i] = local;
                    item.tween.Tick(clocks[i] >= item.tween.FullDuration ? float.MaxValue / 2 : dt);
                }
            }
        }
    }
}
