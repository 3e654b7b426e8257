// Stand-in for the Unity engine: GameObject, Component and Behaviour (hierarchy, activation, component lookup).
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_All = new List<GameObject>();
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_DontDestroy, m_IsAsset;
        Transform m_Transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, null) { }
        public GameObject(string name, params Type[] components) : this(name, false)
        {
            if (components != null) foreach (Type t in components) AddComponent(t);
        }
        internal GameObject(string name, bool rect)
        {
            this.name = name;
            s_All.Add(this);
            m_Transform = rect ? new RectTransform() : new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
        }

        // A loaded asset (prefab): outside the scene, its scripts wake only in copies made by Instantiate.
        internal static GameObject CreateAsset(string name)
        {
            var go = new GameObject(name, false) { m_IsAsset = true };
            s_All.Remove(go);
            return go;
        }
        internal bool ActiveInTree => !m_Destroyed && m_ActiveSelf && (m_Transform.parent == null || m_Transform.parent.gameObject.ActiveInTree);
        GameObject Root => m_Transform.root.gameObject;

        public Transform transform => m_Transform;
        public GameObject gameObject => this;
        /// <summary>
        /// Any string is accepted here; Unity throws when assigning a tag that is not defined in
        /// the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool isStatic { get; set; }
        /// <summary>
        /// This is always the active scene in this stub; Unity gives the scene the object belongs
        /// to, which differs once several scenes are loaded.
        /// </summary>
        public Scene scene => SceneManager.GetActiveScene();
        public bool activeSelf => m_ActiveSelf;
        public bool activeInHierarchy => ActiveInTree && !Root.m_IsAsset;
        [Obsolete] public bool active { get => activeInHierarchy; set => SetActive(value); }
        public bool CompareTag(string t) => tag == t;

        public void SetActive(bool value)
        {
            if (m_Destroyed || value == m_ActiveSelf) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            if (was != activeInHierarchy) HierarchyActiveChanged(!was);
        }

        // Fires Awake/OnEnable (or OnDisable) for every behaviour below this object whose activeInHierarchy changed.
        // As the engine does with the script execution order, scripts ordered before the default ([DefaultExecutionOrder]
        // below 0) wake first in the whole newly active hierarchy.
        internal void HierarchyActiveChanged(bool nowActive)
        {
            // Unity orders scripts by their exact execution order value; this stub only splits
            // negative orders from the rest and keeps hierarchy order within each group.
            if (nowActive)
                foreach (Behaviour b in GetComponentsInChildren<Behaviour>())
                    if (b.GetType().GetCustomAttributes(typeof(DefaultExecutionOrder), true) is DefaultExecutionOrder[] o && o.Length > 0 && o[0].order < 0) b.OnBecameActive();
            HierarchyChanged(nowActive);
        }
        void HierarchyChanged(bool nowActive)
        {
            foreach (Component c in m_Components.ToArray())
                if (c is Behaviour b) { if (nowActive) b.OnBecameActive(); else b.OnBecameInactive(); }
            foreach (Transform child in m_Transform.m_Children.ToArray())
                if (child.gameObject.m_ActiveSelf) child.gameObject.HierarchyChanged(nowActive);
        }

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return m_Transform;
            if (type == typeof(RectTransform))
            {
                if (m_Transform is RectTransform) return m_Transform;
                var rt = new RectTransform();
                rt.CopyFrom(m_Transform);
                m_Transform = rt;
                m_Components[0] = rt;
                return rt;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && GetComponent(req) == null && !req.IsAbstract) AddComponent(req);
            if (c is Behaviour b) b.OnAdded();
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components) if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
            return null;
        }
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(string type)
        {
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            return null;
        }
        public bool TryGetComponent<T>(out T component) { component = GetComponent<T>(); return component != null; }
        public Component[] GetComponents(Type type) => m_Transform.GetComponents(type);
        public T[] GetComponents<T>() => m_Transform.GetComponents<T>();
        public void GetComponents<T>(List<T> results) => m_Transform.GetComponents(results);
        public Component GetComponentInChildren(Type type) => m_Transform.GetComponentInChildren(type);
        public Component GetComponentInChildren(Type type, bool includeInactive) => m_Transform.GetComponentInChildren(type, includeInactive);
        public T GetComponentInChildren<T>() => m_Transform.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => m_Transform.GetComponentInChildren<T>(includeInactive);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) => m_Transform.GetComponentsInChildren(type, includeInactive);
        public T[] GetComponentsInChildren<T>() => m_Transform.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => m_Transform.GetComponentsInChildren<T>(includeInactive);
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) => m_Transform.GetComponentsInChildren(includeInactive, results);
        public Component GetComponentInParent(Type type) => m_Transform.GetComponentInParent(type);
        public T GetComponentInParent<T>() => m_Transform.GetComponentInParent<T>();
        public T[] GetComponentsInParent<T>(bool includeInactive = false) => m_Transform.GetComponentsInParent<T>(includeInactive);

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        /// <summary>
        /// options is ignored, so no error is logged when nothing receives the message, unlike
        /// Unity with RequireReceiver.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            foreach (Component c in m_Components.ToArray())
                if (c is MonoBehaviour mb) Messages.Invoke(mb, methodName, value);
        }
        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            SendMessage(methodName, parameter, options);
            foreach (Transform child in m_Transform.m_Children.ToArray()) child.gameObject.BroadcastMessage(methodName, parameter, options);
        }
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            for (Transform t = m_Transform; t != null; t = t.parent) t.gameObject.SendMessage(methodName, value, options);
        }

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rooted = name[0] == '/';
            string path = rooted ? name.Substring(1) : name;
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            foreach (GameObject go in s_All.ToArray())
            {
                if (go.m_Destroyed || go.name != first || !go.activeInHierarchy) continue;
                if (rooted && go.transform.parent != null) continue;
                if (slash < 0) return go;
                Transform t = go.transform.Find(path.Substring(slash + 1));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        /// <summary>
        /// An undefined tag gives null in this stub, unlike Unity, which throws a UnityException;
        /// FindGameObjectsWithTag below likewise gives an empty array instead of throwing.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in s_All) if (!go.m_Destroyed && go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag) => s_All.FindAll(go => !go.m_Destroyed && go.tag == tag && go.activeInHierarchy).ToArray();

        internal override void DestroyNow()
        {
            if (m_Destroyed) return;
            bool wasActive = activeInHierarchy;
            foreach (Transform child in m_Transform.m_Children.ToArray()) child.gameObject.DestroyNow();
            for (int i = m_Components.Count - 1; i >= 0; i--)
                if (m_Components[i] is Behaviour b) b.OnDestroying(wasActive);
            foreach (Component c in m_Components) c.m_Destroyed = true;
            m_Transform.SetParentRaw(null);
            s_All.Remove(this);
            m_Destroyed = true;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Component : Object
    {
        internal GameObject m_GameObject;
        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject?.transform;
        public override string name { get => m_GameObject?.name ?? base.name; set { if (m_GameObject != null) m_GameObject.name = value; else base.name = value; } }
        public string tag { get => m_GameObject.tag; set => m_GameObject.tag = value; }
        public bool CompareTag(string t) => m_GameObject.tag == t;

        public Component GetComponent(Type type) => m_GameObject.GetComponent(type);
        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public Component GetComponent(string type) => m_GameObject.GetComponent(type);
        public bool TryGetComponent<T>(out T component) => m_GameObject.TryGetComponent(out component);
        public Component[] GetComponents(Type type) => GetComponents(type, false).ToArray();
        public T[] GetComponents<T>() { var l = new List<T>(); GetComponents(l); return l.ToArray(); }
        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (Component c in m_GameObject.m_Components) if (c is T t && !c.m_Destroyed) results.Add(t);
        }
        List<Component> GetComponents(Type type, bool _)
        {
            var l = new List<Component>();
            foreach (Component c in m_GameObject.m_Components) if (type.IsInstanceOfType(c) && !c.m_Destroyed) l.Add(c);
            return l;
        }

        internal void Walk(bool includeInactive, Action<Component> visit)
        {
            GameObject go = m_GameObject;
            if (!includeInactive && !go.ActiveInTree) return;
            foreach (Component c in go.m_Components.ToArray()) if (!c.m_Destroyed) visit(c);
            foreach (Transform child in transform.m_Children.ToArray())
                if (includeInactive || child.gameObject.m_ActiveSelf) child.Walk(includeInactive, visit);
        }
        public Component GetComponentInChildren(Type type) => GetComponentInChildren(type, false);
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            Component[] all = GetComponentsInChildren(type, includeInactive);
            return all.Length > 0 ? all[0] : null;
        }
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var l = new List<Component>();
            Walk(includeInactive, c => { if (type.IsInstanceOfType(c)) l.Add(c); });
            return l.ToArray();
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) { var l = new List<T>(); GetComponentsInChildren(includeInactive, l); return l.ToArray(); }
        public void GetComponentsInChildren<T>(List<T> results) => GetComponentsInChildren(false, results);
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            Walk(includeInactive, c => { if (c is T t) results.Add(t); });
        }
        public Component GetComponentInParent(Type type)
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.ActiveInTree) { Component c = t.gameObject.GetComponent(type); if (c != null) return c; }
            return null;
        }
        public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));
        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            var l = new List<T>();
            for (Transform t = transform; t != null; t = t.parent)
                if (includeInactive || t.gameObject.ActiveInTree)
                    foreach (Component c in t.gameObject.m_Components) if (c is T x && !c.m_Destroyed) l.Add(x);
            return l.ToArray();
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => m_GameObject.SendMessage(methodName, value, options);
        public void SendMessage(string methodName, SendMessageOptions options) => m_GameObject.SendMessage(methodName, null, options);
        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => m_GameObject.BroadcastMessage(methodName, parameter, options);

        internal override void DestroyNow()
        {
            if (m_Destroyed) return;
            if (this is Transform) { m_GameObject.DestroyNow(); return; }
            if (this is Behaviour b) b.OnDestroying(m_GameObject.activeInHierarchy);
            m_GameObject.m_Components.Remove(this);
            m_Destroyed = true;
        }
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;
        internal bool m_Awoken, m_Started, m_OnEnableCalled;

        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (m_Destroyed || m_GameObject == null || !m_GameObject.activeInHierarchy || !m_Awoken) return;
                if (value) CallOnEnable(); else CallOnDisable();
            }
        }
        public bool isActiveAndEnabled => m_Enabled && m_OnEnableCalled && !m_Destroyed && m_GameObject != null && m_GameObject.activeInHierarchy;

        internal void OnAdded()
        {
            if (this is MonoBehaviour mb) EngineLoop.Register(mb);
            if (m_GameObject.activeInHierarchy) OnBecameActive();
        }
        internal void OnBecameActive()
        {
            if (m_Destroyed) return;
            if (!m_Awoken) { m_Awoken = true; Messages.Call(this, "Awake"); }
            if (m_Enabled && !m_Destroyed && m_GameObject.activeInHierarchy) CallOnEnable();
        }
        internal void OnBecameInactive()
        {
            if (this is MonoBehaviour mb) EngineLoop.StopCoroutines(mb);
            if (m_Enabled && m_Awoken) CallOnDisable();
        }
        void CallOnEnable() { if (m_OnEnableCalled) return; m_OnEnableCalled = true; OnEnableInternal(); Messages.Call(this, "OnEnable"); }
        void CallOnDisable() { if (!m_OnEnableCalled) return; m_OnEnableCalled = false; OnDisableInternal(); Messages.Call(this, "OnDisable"); }
        internal virtual void OnEnableInternal() { }
        internal virtual void OnDisableInternal() { }
        internal void OnDestroying(bool wasActive)
        {
            if (m_Destroyed) return;
            if (wasActive && m_Enabled && m_Awoken) CallOnDisable();
            if (this is MonoBehaviour mb) { EngineLoop.StopCoroutines(mb); EngineLoop.Unregister(mb); }
            if (m_Awoken) Messages.Call(this, "OnDestroy");
            m_Destroyed = true;
        }
    }
}
