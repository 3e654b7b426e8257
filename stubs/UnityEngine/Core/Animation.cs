// Stand-in for the Unity engine: animation state (Animator parameters and states, Animation clips, AnimationCurve).
// Nothing is posed; curves evaluate for real and states advance with time.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
    public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }
    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    [Serializable]
    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0f; }
        public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }

    [Serializable]
    public class AnimationCurve
    {
        Keyframe[] m_Keys;
        public AnimationCurve() { m_Keys = new Keyframe[0]; }
        public AnimationCurve(params Keyframe[] keys) { m_Keys = keys ?? new Keyframe[0]; Array.Sort(m_Keys, (a, b) => a.time.CompareTo(b.time)); }
        public Keyframe[] keys { get => (Keyframe[])m_Keys.Clone(); set => m_Keys = value ?? new Keyframe[0]; }
        public int length => m_Keys.Length;
        public Keyframe this[int index] => m_Keys[index];
        public WrapMode preWrapMode { get; set; } = WrapMode.ClampForever;
        public WrapMode postWrapMode { get; set; } = WrapMode.ClampForever;
        public int AddKey(float time, float value) => AddKey(new Keyframe(time, value));
        public int AddKey(Keyframe key)
        {
            var l = new List<Keyframe>(m_Keys);
            int i = l.FindIndex(k => k.time >= key.time);
            if (i >= 0 && l[i].time == key.time) return -1;
            if (i < 0) i = l.Count;
            l.Insert(i, key);
            m_Keys = l.ToArray();
            return i;
        }
        public void MoveKey(int index, Keyframe key) { m_Keys[index] = key; Array.Sort(m_Keys, (a, b) => a.time.CompareTo(b.time)); }
        public void RemoveKey(int index) { var l = new List<Keyframe>(m_Keys); l.RemoveAt(index); m_Keys = l.ToArray(); }
        // Cubic Hermite between keys using their tangents, as the engine evaluates curves.
        public float Evaluate(float time)
        {
            int n = m_Keys.Length;
            if (n == 0) return 0f;
            if (n == 1) return m_Keys[0].value;
            float start = m_Keys[0].time, end = m_Keys[n - 1].time, len = end - start;
            if (len > 0f)
            {
                if (time < start) time = Wrap(time, start, len, preWrapMode);
                else if (time > end) time = Wrap(time, start, len, postWrapMode);
            }
            if (time <= start) return m_Keys[0].value;
            if (time >= end) return m_Keys[n - 1].value;
            int i = 0;
            while (i < n - 2 && time > m_Keys[i + 1].time) i++;
            Keyframe a = m_Keys[i], b = m_Keys[i + 1];
            float dt = b.time - a.time;
            if (dt <= 0f) return b.value;
            if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value;
            float t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
            return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * dt * a.outTangent + (-2 * t3 + 3 * t2) * b.value + (t3 - t2) * dt * b.inTangent;
        }
        static float Wrap(float time, float start, float len, WrapMode mode)
        {
            switch (mode)
            {
                case WrapMode.Loop: return start + Mathf.Repeat(time - start, len);
                case WrapMode.PingPong: return start + Mathf.PingPong(time - start, len);
                default: return time;
            }
        }
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float tan = timeEnd == timeStart ? 0f : (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, tan), new Keyframe(timeEnd, valueEnd, tan, 0f));
        }
        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd) =>
            new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
        public static AnimationCurve Constant(float timeStart, float timeEnd, float value) =>
            new AnimationCurve(new Keyframe(timeStart, value, 0f, 0f), new Keyframe(timeEnd, value, 0f, 0f));
    }

    /// <summary>
    /// averageDuration is always 0 here, where Unity reports the motion's duration.
    /// </summary>
    public class Motion : Object { public float averageDuration => 0f; public bool isLooping { get; set; } }
    public sealed class AnimationClip : Motion
    {
        public float length { get; set; } = 1f;
        public float frameRate { get; set; } = 30f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; }
        /// <summary>
        /// Does nothing here, where Unity poses the GameObject at the given time.
        /// </summary>
        public void SampleAnimation(GameObject go, float time) { }
    }
    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }
    public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }
    public class AnimatorControllerParameter
    {
        public string name { get; set; }
        public int nameHash => Animator.StringToHash(name);
        public AnimatorControllerParameterType type { get; set; }
        public float defaultFloat { get; set; }
        public int defaultInt { get; set; }
        public bool defaultBool { get; set; }
    }
    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; internal set; }
        public float weight { get; internal set; }
    }

    public struct AnimatorStateInfo
    {
        internal int m_Hash, m_Tag;
        internal float m_Length, m_Time;
        internal bool m_Loop;
        public bool IsName(string name) => Animator.StringToHash(name) == m_Hash || (name.IndexOf('.') > 0 && Animator.StringToHash(name.Substring(name.LastIndexOf('.') + 1)) == m_Hash);
        public bool IsTag(string tag) => Animator.StringToHash(tag) == m_Tag;
        public int fullPathHash => m_Hash;
        /// <summary>
        /// fullPathHash equals shortNameHash here, where Unity hashes the full path with the layer
        /// name.
        /// </summary>
        public int shortNameHash => m_Hash;
        public int nameHash => m_Hash;
        public int tagHash => m_Tag;
        public float normalizedTime => m_Length > 0f ? m_Time / m_Length : 1f;
        public float length => m_Length;
        /// <summary>
        /// Always 1 here, where Unity reports the state's playback speed.
        /// </summary>
        public float speed => 1f;
        public bool loop => m_Loop;
    }

    // Keeps parameters and the current state per layer; a state plays for the length of the clip named like it
    // (1 s when no such clip exists).
    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> m_Params = new Dictionary<int, object>();
        readonly Dictionary<int, (int hash, float time, float length)> m_Layers = new Dictionary<int, (int, float, float)>();
        readonly Dictionary<int, string> m_StateNames = new Dictionary<int, string>();
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }
        public bool isInitialized => runtimeAnimatorController != null;
        public int layerCount => 1;
        // The parameters set so far by name (the controller asset's own list is not available).
        public AnimatorControllerParameter[] parameters
        {
            get
            {
                var l = new List<AnimatorControllerParameter>();
                foreach (var kv in m_Params)
                    if (m_ParamNames.TryGetValue(kv.Key, out string n))
                        l.Add(new AnimatorControllerParameter { name = n, type = kv.Value is float ? AnimatorControllerParameterType.Float : kv.Value is int ? AnimatorControllerParameterType.Int : AnimatorControllerParameterType.Bool });
                return l.ToArray();
            }
        }
        readonly Dictionary<int, string> m_ParamNames = new Dictionary<int, string>();
        int Key(string name) { int h = StringToHash(name); m_ParamNames[h] = name; return h; }
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            if (!m_Layers.TryGetValue(layerIndex, out var s) || !m_StateNames.TryGetValue(s.hash, out string n) || runtimeAnimatorController == null) return new AnimatorClipInfo[0];
            AnimationClip c = Array.Find(runtimeAnimatorController.animationClips, x => x != null && x.name == n);
            return c == null ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo { clip = c, weight = 1f } };
        }
        public bool hasBoundPlayables => runtimeAnimatorController != null;

        public static int StringToHash(string name)
        {
            unchecked
            {
                uint crc = 0xFFFFFFFF;
                foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name ?? ""))
                {
                    crc ^= b;
                    for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
                }
                return (int)~crc;
            }
        }

        internal override void OnEnableInternal() => EngineLoop.AddUpdater(this, Advance);
        internal override void OnDisableInternal() => EngineLoop.RemoveUpdater(this);
        void Advance()
        {
            foreach (int layer in new List<int>(m_Layers.Keys))
            {
                var s = m_Layers[layer];
                m_Layers[layer] = (s.hash, s.time + Time.deltaTime * speed, s.length);
            }
        }
        float ClipLength(string stateName)
        {
            if (runtimeAnimatorController != null && stateName != null)
                foreach (AnimationClip c in runtimeAnimatorController.animationClips) if (c != null && c.name == stateName) return c.length;
            return 1f;
        }
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { m_StateNames[StringToHash(stateName)] = stateName; Play(StringToHash(stateName), layer, normalizedTime); }
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            float len = ClipLength(m_StateNames.TryGetValue(stateNameHash, out string n) ? n : null);
            // Layer -1 maps to layer 0 and the state is set at once: parameters never trigger
            // transitions here, unlike Unity's state machine.
            m_Layers[Math.Max(0, layer)] = (stateNameHash, float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime * len, len);
        }
        /// <summary>
        /// Jumps straight to the state, ignoring the transition duration, so IsInTransition stays
        /// false, where Unity blends over the duration.
        /// </summary>
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = float.NegativeInfinity) => Play(stateName, layer, normalizedTimeOffset);
        public void CrossFade(int stateHashName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = float.NegativeInfinity) => Play(stateHashName, layer, normalizedTimeOffset);
        /// <summary>
        /// Ignores fixedTimeOffset and always starts at time 0, where Unity starts at the offset.
        /// </summary>
        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration, int layer = -1, float fixedTimeOffset = 0f) => Play(stateName, layer, 0f);
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            m_Layers.TryGetValue(layerIndex, out var s);
            // A layer never played gives hash 0 and, with length 0, a normalizedTime of 1, where
            // Unity reports the controller's default state.
            return new AnimatorStateInfo { m_Hash = s.hash, m_Time = s.time, m_Length = s.length };
        }
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) => default;
        public bool IsInTransition(int layerIndex) => false;
        /// <summary>
        /// True for any state ID once a controller is set, where Unity checks that the state exists
        /// on that layer.
        /// </summary>
        public bool HasState(int layerIndex, int stateID) => runtimeAnimatorController != null;
        public int GetLayerIndex(string layerName) => layerName == "Base Layer" ? 0 : -1;
        /// <summary>
        /// Ignored here, so GetLayerWeight returns 1 for layer 0 and 0 for all other layers, where
        /// Unity returns the weight that was set.
        /// </summary>
        public void SetLayerWeight(int layerIndex, float weight) { }
        public float GetLayerWeight(int layerIndex) => layerIndex == 0 ? 1f : 0f;

        T Get<T>(int id) => m_Params.TryGetValue(id, out object v) && v is T t ? t : default;
        public void SetFloat(string name, float value) => m_Params[Key(name)] = value;
        public void SetFloat(int id, float value) => m_Params[id] = value;
        /// <summary>
        /// Sets the value at once, ignoring dampTime and deltaTime, where Unity approaches it over
        /// time.
        /// </summary>
        public void SetFloat(string name, float value, float dampTime, float deltaTime) => SetFloat(name, value);
        public float GetFloat(string name) => Get<float>(StringToHash(name));
        public float GetFloat(int id) => Get<float>(id);
        public void SetInteger(string name, int value) => m_Params[Key(name)] = value;
        public void SetInteger(int id, int value) => m_Params[id] = value;
        public int GetInteger(string name) => Get<int>(StringToHash(name));
        public int GetInteger(int id) => Get<int>(id);
        public void SetBool(string name, bool value) => m_Params[Key(name)] = value;
        public void SetBool(int id, bool value) => m_Params[id] = value;
        public bool GetBool(string name) => Get<bool>(StringToHash(name));
        public bool GetBool(int id) => Get<bool>(id);
        /// <summary>
        /// Stays true until ResetTrigger, since no transition consumes it here, unlike Unity.
        /// </summary>
        public void SetTrigger(string name) => m_Params[Key(name)] = true;
        public void SetTrigger(int id) => m_Params[id] = true;
        public void ResetTrigger(string name) => m_Params.Remove(StringToHash(name));
        public void ResetTrigger(int id) => m_Params.Remove(id);
        public void Rebind() { m_Layers.Clear(); }
        public void Update(float deltaTime) { foreach (int l in new List<int>(m_Layers.Keys)) { var s = m_Layers[l]; m_Layers[l] = (s.hash, s.time + deltaTime * speed, s.length); } }
    }

    public sealed class AnimationState
    {
        internal AnimationState(AnimationClip clip) { this.clip = clip; name = clip.name; length = clip.length; wrapMode = clip.wrapMode; }
        public AnimationClip clip { get; }
        public string name { get; set; }
        public float time { get; set; }
        public float normalizedTime { get => length > 0 ? time / length : 0f; set => time = value * length; }
        public float speed { get; set; } = 1f;
        public float length { get; }
        public float weight { get; set; } = 1f;
        public bool enabled { get; set; }
        public WrapMode wrapMode { get; set; }
        public int layer { get; set; }
    }

    // Legacy Animation: plays named clips; a clip that is not Loop/PingPong stops when its time passes its length.
    public sealed class Animation : Behaviour, IEnumerable
    {
        readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        AnimationState m_Playing;
        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool animatePhysics { get; set; }
        public AnimatorCullingMode cullingType { get; set; }
        public bool isPlaying => m_Playing != null;
        public AnimationState this[string name] { get { m_States.TryGetValue(name, out var s); return s; } }
        public int GetClipCount() => m_States.Count;
        public AnimationClip GetClip(string name) => this[name]?.clip;
        public void AddClip(AnimationClip c, string newName) { if (c != null) m_States[newName] = new AnimationState(c) { name = newName }; }
        public void RemoveClip(string name) => m_States.Remove(name);
        public void RemoveClip(AnimationClip c) { foreach (var kv in new List<KeyValuePair<string, AnimationState>>(m_States)) if (kv.Value.clip == c) m_States.Remove(kv.Key); }
        public bool Play() => clip != null ? Play(clip.name) : false;
        public bool Play(PlayMode mode) => Play();
        public bool Play(string animation, PlayMode mode = PlayMode.StopSameLayer)
        {
            if (!m_States.TryGetValue(animation, out var s))
            {
                if (clip == null || clip.name != animation) return false;
                AddClip(clip, animation); s = m_States[animation];
            }
            if (m_Playing != null) m_Playing.enabled = false;
            // Only one state plays at a time and the PlayMode is ignored, where Unity's
            // StopSameLayer keeps other layers playing.
            m_Playing = s; s.time = 0f; s.enabled = true;
            return true;
        }
        /// <summary>
        /// Switches at once with no blend over fadeLength, unlike Unity.
        /// </summary>
        public void CrossFade(string animation, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) => Play(animation, mode);
        /// <summary>
        /// Plays at once instead of after the current clip ends, unlike Unity.
        /// </summary>
        public AnimationState PlayQueued(string animation) { Play(animation); return this[animation]; }
        public void Stop() { if (m_Playing != null) { m_Playing.enabled = false; m_Playing.time = 0f; } m_Playing = null; }
        public void Stop(string name) { if (m_Playing != null && m_Playing.name == name) Stop(); }
        public bool IsPlaying(string name) => m_Playing != null && m_Playing.name == name;
        /// <summary>
        /// Does nothing here, where Unity samples the current state onto the object.
        /// </summary>
        public void Sample() { }
        public void Rewind() { if (m_Playing != null) m_Playing.time = 0f; }
        public IEnumerator GetEnumerator() => new List<AnimationState>(m_States.Values).GetEnumerator();

        internal override void OnEnableInternal()
        {
            EngineLoop.AddUpdater(this, Advance);
            if (playAutomatically && clip != null && m_Playing == null) Play(clip.name);
        }
        internal override void OnDisableInternal() => EngineLoop.RemoveUpdater(this);
        void Advance()
        {
            AnimationState s = m_Playing;
            if (s == null) return;
            s.time += Time.deltaTime * s.speed;
            WrapMode w = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
            if (s.time >= s.length && w != WrapMode.Loop && w != WrapMode.PingPong && w != WrapMode.ClampForever) Stop();
        }
    }
}
