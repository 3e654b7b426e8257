// Stand-in for the Unity engine: Object.Instantiate. Copies a GameObject hierarchy with its components' fields;
// references to objects inside the copied hierarchy are pointed at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, bool worldSpace)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                // A non-scene object such as a ScriptableObject is copied here without Awake or
                // OnEnable being called on the copy, unlike Unity, which calls them on an
                // instantiated ScriptableObject.
                var copy = original is Material m ? new Material(m) : (Object)Activator.CreateInstance(original.GetType(), true);
                if (!(copy is Material)) CopyFields(original, copy, null);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject dst = CopyTree(srcGo, map);
            dst.name = srcGo.name + "(Clone)";
            foreach (var kv in map) if (kv.Key is Component sc && !(sc is Transform)) CopyFields(sc, kv.Value, map);
            Transform t = dst.transform, st = srcGo.transform;
            if (parent != null) dst.transform.SetParentRaw(parent);
            if (parent == null || worldSpace) { t.position = st.position; t.rotation = st.rotation; }
            bool active = dst.activeInHierarchy;
            // Awake/OnEnable run after the whole copy exists, as in the engine.
            if (active) dst.HierarchyActiveChanged(true);
            return original is GameObject ? dst : map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var dst = new GameObject(src.name, src.transform is RectTransform);
            dst.m_ActiveSelf = false;
            map[src] = dst;
            dst.tag = src.tag; dst.layer = src.layer;
            Transform s = src.transform, d = dst.transform;
            map[s] = d;
            d.m_LocalPosition = s.m_LocalPosition; d.localRotation = s.localRotation; d.localScale = s.localScale;
            if (s is RectTransform sr && d is RectTransform dr)
            {
                dr.anchorMin = sr.anchorMin; dr.anchorMax = sr.anchorMax; dr.pivot = sr.pivot; dr.sizeDelta = sr.sizeDelta;
                dr.m_LocalPosition = sr.m_LocalPosition;
            }
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.m_GameObject = dst;
                dst.m_Components.Add(nc);
                if (nc is MonoBehaviour mb) EngineLoop.Register(mb);
                map[c] = nc;
            }
            foreach (Transform child in s.m_Children)
            {
                GameObject cc = CopyTree(child.gameObject, map);
                cc.transform.SetParentRaw(d);
            }
            dst.m_ActiveSelf = src.m_ActiveSelf;
            return dst;
        }

        static readonly Dictionary<Type, List<FieldInfo>> s_Fields = new Dictionary<Type, List<FieldInfo>>();
        // The fields the engine copies: all state of the engine's own types, the serialized fields of script types.
        static List<FieldInfo> Fields(Type type)
        {
            lock (s_Fields)
            {
                if (s_Fields.TryGetValue(type, out var l)) return l;
                l = new List<FieldInfo>();
                Assembly engine = typeof(Object).Assembly;
                for (Type t = type; t != null && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsInitOnly || f.IsNotSerialized) continue;
                        if (t.Assembly == engine || ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Serializable(f.FieldType))) l.Add(f);
                    }
                return s_Fields[type] = l;
            }
        }

        // The field types the engine serializes (and so copies); others keep the value the new object was built with.
        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t.Assembly == typeof(object).Assembly) return false;
            return t.IsSerializable || (t.IsValueType && t.Assembly == typeof(Object).Assembly);
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth = 0)
        {
            foreach (FieldInfo f in Fields(src.GetType())) f.SetValue(dst, Remap(f.GetValue(src), map, depth));
            if (src is Behaviour sb && dst is Behaviour db) db.enabled = sb.enabled;
        }

        static object Remap(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map != null && map.TryGetValue(o, out Object n) ? n : v;
            // Every UnityEvent field of the copy gets a new, empty event, so listeners set up in
            // the Inspector are lost. Unity copies those persistent listeners with the rest of the
            // serialized data and drops only the listeners added in code.
            if (v is Events.UnityEventBase) return Activator.CreateInstance(v.GetType(), true);
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || depth > 7) return v;
            if (t.IsArray)
            {
                var a = (Array)((Array)v).Clone();
                for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map, depth + 1), i);
                return a;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var l = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) l.Add(Remap(e, map, depth + 1));
                return l;
            }
            if (t.IsSerializable && t.Assembly != typeof(object).Assembly && !t.IsValueType && t.GetConstructor(Type.EmptyTypes) != null)
            {
                object c = Activator.CreateInstance(t);
                CopyFields(v, c, map, depth + 1);
                return c;
            }
            // Serializable structs reach this line unchanged, so an Object reference held inside
            // one still points into the source hierarchy. Unity points the references in all
            // copied serialized data at the copies.
            return v;
        }
    }
}
