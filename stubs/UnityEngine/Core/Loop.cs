// Stand-in for the Unity engine: the player loop (frame driver), Time, MonoBehaviour and message dispatch by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    // Drives the engine frame by frame. A host calls Tick()/RunFrames(n) or Run() until Quit().
    public static class EngineLoop
    {
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<(Object obj, float time)> s_PendingDestroy = new List<(Object, float)>();
        static readonly List<Action> s_MainThreadQueue = new List<Action>();
        static float s_FixedAccumulator;
        static readonly List<(Behaviour owner, Action step)> s_Updaters = new List<(Behaviour, Action)>();

        public static bool IsQuitting { get; private set; }
        public static bool QuitRequested { get; private set; }
        public static event Action Quitting;
        internal static event Action FrameEnd;

        internal static void Register(MonoBehaviour mb) => s_Behaviours.Add(mb);
        internal static void Unregister(MonoBehaviour mb) => s_Behaviours.Remove(mb);
        // Engine components that work every frame (e.g. NavMeshAgent) run after the scripts' Update.
        internal static void AddUpdater(Behaviour owner, Action step) => s_Updaters.Add((owner, step));
        internal static void RemoveUpdater(Behaviour owner) => s_Updaters.RemoveAll(u => u.owner == (object)owner);
        internal static void StopCoroutines(MonoBehaviour mb) => Coroutines.StopAll(mb);
        internal static void ScheduleDestroy(Object obj, float t) => s_PendingDestroy.Add((obj, Time.time + Math.Max(0f, t)));
        // Runs an action at the start of the next frame on the loop's thread (used by async web/asset work).
        internal static void Post(Action a) { lock (s_MainThreadQueue) s_MainThreadQueue.Add(a); }

        // Frame time used by Tick(): 1/Application.targetFrameRate, or 1/60 when the target is unset.
        public static float FrameInterval => Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 60f;

        internal static int MainThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
        internal static bool OnMainThread => System.Threading.Thread.CurrentThread.ManagedThreadId == MainThreadId;

        public static void Tick() => Tick(FrameInterval);
        public static void Tick(float deltaTime)
        {
            if (IsQuitting) return;
            MainThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            Time.BeginFrame(deltaTime);
            Action[] queued;
            lock (s_MainThreadQueue) { queued = s_MainThreadQueue.ToArray(); s_MainThreadQueue.Clear(); }
            foreach (Action a in queued) Safe(a);

            s_FixedAccumulator += Time.deltaTime;
            int fixedSteps = 0;
            // At most 8 fixed steps run per frame, and any surplus stays in the accumulator for
            // later frames. Unity has no such step count and bounds catch-up only through
            // maximumDeltaTime. Example: a 0.3 s frame with fixedDeltaTime 0.02 runs 8 steps here
            // and leaves 0.14 s, where Unity would run 15.
            while (s_FixedAccumulator >= Time.fixedDeltaTime && fixedSteps < 8)
            {
                s_FixedAccumulator -= Time.fixedDeltaTime; fixedSteps++;
                Time.fixedTime += Time.fixedDeltaTime;
                Phase("FixedUpdate");
                Physics.Simulate();
                Coroutines.Resume(Coroutines.WaitPhase.FixedUpdate);
            }
            Phase("Update");
            Coroutines.Resume(Coroutines.WaitPhase.Update);
            foreach (var u in s_Updaters.ToArray()) if (u.owner.isActiveAndEnabled) Safe(u.step);
            Phase("LateUpdate");
            if (FrameEnd != null) Safe(FrameEnd);
            Coroutines.Resume(Coroutines.WaitPhase.EndOfFrame);
            FlushDestroy();
            Time.InFrame = false;
            if (QuitRequested) DoQuit();
        }
        public static void RunFrames(int frames) { for (int i = 0; i < frames && !IsQuitting; i++) Tick(); }
        public static void RunFrames(int frames, float deltaTime) { for (int i = 0; i < frames && !IsQuitting; i++) Tick(deltaTime); }
        // Runs frames until the predicate holds (true) or maxFrames pass (false).
        public static bool RunUntil(Func<bool> done, int maxFrames)
        {
            for (int i = 0; i < maxFrames && !IsQuitting; i++) { if (done()) return true; Tick(); }
            return done();
        }
        // Real-time loop paced at FrameInterval; returns after Quit() (or Application.Quit()).
        public static void Run()
        {
            var sw = System.Diagnostics.Stopwatch.StartNew();
            double last = 0;
            while (!IsQuitting)
            {
                double now = sw.Elapsed.TotalSeconds;
                Tick((float)Math.Min(now - last, Time.maximumDeltaTime));
                last = now;
                double wait = FrameInterval - (sw.Elapsed.TotalSeconds - now);
                if (wait > 0) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(wait));
            }
        }
        // Ends the loop at the end of the current frame (at once when called between frames).
        public static void Quit() { QuitRequested = true; if (!Time.InFrame) DoQuit(); }
        static void DoQuit()
        {
            if (IsQuitting) return;
            IsQuitting = true;
            // On quit only OnApplicationQuit is sent. Unity goes on to disable and destroy the
            // scene objects, calling OnDisable and OnDestroy, which never happens here.
            foreach (MonoBehaviour mb in s_Behaviours.ToArray()) Messages.Call(mb, "OnApplicationQuit");
            Quitting?.Invoke();
            Application.RaiseQuitting();
        }
        // Sends OnApplicationPause(paused) and OnApplicationFocus(!paused) to every live behaviour.
        public static void SetPaused(bool paused)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray()) { Messages.Invoke(mb, "OnApplicationPause", paused); Messages.Invoke(mb, "OnApplicationFocus", !paused); }
        }

        // An exception in engine-driven work is logged and the frame goes on, as in the engine.
        static void Safe(Action a) { try { a(); } catch (Exception e) { Debug.LogException(e); } }

        static void Phase(string message)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (!mb.isActiveAndEnabled || mb.m_Destroyed) continue;
                if (!mb.m_Started) { if (message == "LateUpdate") continue; mb.m_Started = true; Messages.Call(mb, "Start"); if (mb.m_Destroyed || !mb.isActiveAndEnabled) continue; }
                Messages.Call(mb, message);
            }
        }
        static void FlushDestroy()
        {
            for (int i = 0; i < s_PendingDestroy.Count; i++)
            {
                var (obj, t) = s_PendingDestroy[i];
                if (t > Time.time) continue;
                s_PendingDestroy.RemoveAt(i--);
                if (obj) obj.DestroyNow();
            }
        }
        // Destroys every scene object not marked DontDestroyOnLoad (single-mode scene load).
        internal static void DestroySceneObjects()
        {
            foreach (GameObject go in GameObject.s_All.ToArray())
                if (go && go.transform.parent == null && !go.m_DontDestroy) go.DestroyNow();
        }
    }

    public static class Time
    {
        internal static bool InFrame;
        static float s_LevelLoadTime;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// Advances only by the frame times passed to Tick, so it stays fixed within a frame and
        /// follows simulated time under Tick(deltaTime). In Unity it reads the real clock at each
        /// call.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;
        /// <summary>
        /// No smoothing: this is just the current frame's scaled deltaTime, while Unity returns a
        /// smoothed value over recent frames.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
        public static float timeSinceLevelLoad => time - s_LevelLoadTime;
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedTime { get; internal set; }
        public static float fixedUnscaledDeltaTime => fixedDeltaTime;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        /// <summary>
        /// Stored but never read by the loop, so it has no effect on frame time. In Unity a
        /// non-zero value makes time advance by a fixed 1/captureFramerate per frame.
        /// </summary>
        public static int captureFramerate { get; set; }
        internal static void BeginFrame(float dt)
        {
            dt = Math.Max(0f, dt);
            InFrame = true;
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            deltaTime = Math.Min(dt, maximumDeltaTime) * timeScale;
            time += deltaTime;
        }
        internal static void LevelLoaded() => s_LevelLoadTime = time;
    }

    // Finds and calls engine messages (Awake, Start, Update, ...) by name, public or private, as the engine does.
    internal static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo> s_Cache = new Dictionary<(Type, string), MethodInfo>();

        static readonly HashSet<string> s_OneBool = new HashSet<string> { "OnApplicationPause", "OnApplicationFocus" };
        internal static MethodInfo Find(Type type, string name)
        {
            MethodInfo found = FindAny(type, name);
            if (found == null) return null;
            int n = found.GetParameters().Length;
            if (s_OneBool.Contains(name)) return n == 1 && found.GetParameters()[0].ParameterType == typeof(bool) ? found : null;
            return found;
        }
        internal static MethodInfo FindLifecycle(Type type, string name)
        {
            MethodInfo m = FindAny(type, name);
            return m != null && m.GetParameters().Length == 0 ? m : null;
        }
        static MethodInfo FindAny(Type type, string name)
        {
            lock (s_Cache)
            {
                if (s_Cache.TryGetValue((type, name), out MethodInfo m)) return m;
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                    foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (mi.Name == name && mi.GetParameters().Length <= 1 && !mi.IsGenericMethodDefinition) { m = mi; if (mi.GetParameters().Length == 0) break; }
                s_Cache[(type, name)] = m;
                return m;
            }
        }
        internal static void Call(object b, string name) { if (FindLifecycle(b.GetType(), name) != null) Invoke(b, name, null); }
        internal static object Invoke(object b, string name, object arg)
        {
            MethodInfo m = Find(b.GetType(), name);
            if (m == null) return null;
            try
            {
                ParameterInfo[] ps = m.GetParameters();
                object a = ps.Length == 0 ? null : arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null);
                if (a != null && ps.Length == 1 && !ps[0].ParameterType.IsInstanceOfType(a)) return null;
                object r = m.Invoke(b, ps.Length == 0 ? null : new[] { a });
                if (r is IEnumerator e && b is MonoBehaviour mb && (name == "Start" || name == "OnApplicationPause")) mb.StartCoroutine(e);
                return r;
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex, b as Object); return null; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public bool useGUILayout { get; set; } = true;
        public Coroutine StartCoroutine(IEnumerator routine) => routine == null ? null : Coroutines.Start(this, routine);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Messages.Find(GetType(), methodName);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var e = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }) as IEnumerator;
            if (e == null) return null;
            Coroutine c = StartCoroutine(e);
            if (c != null) c.m_MethodName = methodName;
            return c;
        }
        public void StopCoroutine(IEnumerator routine) => Coroutines.Stop(this, c => c.m_Routine == routine);
        public void StopCoroutine(Coroutine routine) { if (routine != null) Coroutines.Stop(this, c => c == routine); }
        public void StopCoroutine(string methodName) => Coroutines.Stop(this, c => c.m_MethodName == methodName);
        public void StopAllCoroutines() => Coroutines.StopAll(this);

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            // Invokes are kept as coroutines of this behaviour, so StopAllCoroutines reaches them
            // too. Unity keeps invokes apart from coroutines, and StopAllCoroutines leaves them
            // running there.
            Coroutine c = StartCoroutine(Repeat(methodName, time, repeatRate));
            if (c != null) c.m_InvokeName = methodName;
        }
        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return time > 0f ? new WaitForSeconds(time) : null;
            do
            {
                Messages.Call(this, methodName);
                if (repeatRate < 0f) yield break;
                yield return repeatRate > 0f ? new WaitForSeconds(repeatRate) : null;
            } while (true);
        }
        public void CancelInvoke() => Coroutines.Stop(this, c => c.m_InvokeName != null);
        public void CancelInvoke(string methodName) => Coroutines.Stop(this, c => c.m_InvokeName == methodName);
        public bool IsInvoking() => Coroutines.Any(this, c => c.m_InvokeName != null);
        public bool IsInvoking(string methodName) => Coroutines.Any(this, c => c.m_InvokeName == methodName);

        public static void print(object message) => Debug.Log(message);
    }
}
