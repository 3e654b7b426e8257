// Stand-in for the Unity engine: asset loading. Resources are files under Assets/**/Resources; an AssetBundle is a
// folder (or a single file) on disk whose assets are files. Text-like files load as TextAsset, .png/.jpg as textures
// and sprites; a prefab or art asset with no file loads as a blank placeholder named after the asset.
// Prefab hook: a file "<asset name>.prefab.txt" (asset name with or without ".prefab") lists component type names,
// one a line, for the loaded prefab's root (see PrefabHook). A line "a/b: Type1 Type2" (types optional) makes the
// child at path a/b with those components; a serialized field takes the child named after it when there is one (an
// engine component's "m_Content" takes a child "Content", and only a named one); a serialized Sprite field (art) takes a
// blank sprite, and a sprite list one a child of its holder. List "UnityEngine.RectTransform" first
// for a UI prefab, so the children made after it are RectTransforms. The children of a child named after an array or
// list field are its elements (only those with the element's component where some have it). "onClick=Method" wires the button there to Method() of the nearest component (itself or
// up) that has it, as a listener set in the prefab; "onClick=Method(arg)" calls Method with that one argument (string,
// int, float or bool, as the engine's persistent call gives it; no spaces in it, commas kept); "onValueChanged=Method"
// wires a toggle or an input field there to Method with its new value ("onValueChanged=Method(arg)": Method(arg), a
// static call; an argument "." is the object's own component of the parameter's type, the persistent call's object
// argument), and "onValueChanged=a/b" naming no method shows
// or hides the object at path a/b with the toggle's value (a persistent call to its GameObject.SetActive); "onPointerDown=Method(arg)" (Up, Exit ...) is such a call
// in the object's EventTrigger. "field=value" (no spaces) sets that serialized field of the
// components there that have it, or of the [Serializable] list element the object stands for (an int, string, bool,
// float or enum, as the engine's deserializer would; a sprite array takes blank sprites named "a|b"; a GameObject or
// component field takes the object at that path of the prefab, or its component of the field's type; "." a component
// of the object itself);
// "m_IsActive=false" saves that object inactive (a template the code clones). A field of a project component type
// that no child is named after takes that component of an object above (the panel). A ".asset" file is JSON naming
// its class in "m_Script".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine.U2D;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;
        public TextAsset() : this("") { }
        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes, string name) { m_Bytes = bytes; this.name = name; }
        public byte[] bytes => (byte[])m_Bytes.Clone();
        public string text
        {
            get
            {
                int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
            }
        }
        public long dataSize => m_Bytes.Length;
        public override string ToString() => text;
    }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.Init();
            return so;
        }
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        internal void Init() { Messages.Call(this, "Awake"); Messages.Call(this, "OnEnable"); }
        public void SetDirty() { }
    }

    public static class Caching
    {
        public static bool ready => true;
        public static bool compressionEnabled { get; set; } = true;
        public static bool ClearCache() => true;
    }

    // Builds prefab roots from a component list; the asset loaders call it for "<name>.prefab.txt" files.
    public static class PrefabHook
    {
        public const string FileSuffix = ".prefab.txt";

        // Finds a Component (or other baseType) type by full or short name across the loaded assemblies (null when none).
        public static Type FindComponentType(string typeName) => FindType(typeName, typeof(Component));
        internal static Type FindType(string typeName, Type baseType)
        {
            Type best = null;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = Array.FindAll(e.Types, t => t != null); }
                foreach (Type t in types)
                {
                    if (!baseType.IsAssignableFrom(t) || t.IsAbstract) continue;
                    if (t.FullName == typeName) return t;
                    if (t.Name == typeName && best == null) best = t;
                }
            }
            return best;
        }

        // An inactive-in-scene (asset) GameObject named `name` carrying the listed components; each serialized field
        // (public or [SerializeField]) of a Component or GameObject type is filled with a blank child named after the field.
        public static GameObject Build(string name, IEnumerable<string> componentTypeNames)
        {
            GameObject go = GameObject.CreateAsset(name);
            var added = new List<Component>();
            var clicks = new List<PersistentClick>();
            var inactive = new List<GameObject>();
            foreach (string raw in componentTypeNames)
            {
                string n = raw.Trim();
                if (n.Length == 0 || n.StartsWith("#")) continue;
                int colon = n.IndexOf(':');
                GameObject target = colon < 0 ? go : Child(go, n.Substring(0, colon).Trim());
                foreach (string tn in System.Text.RegularExpressions.Regex.Split(colon < 0 ? n : n.Substring(colon + 1), @"[ ,]+(?![^(]*\))"))
                {
                    if (tn.Length == 0) continue;
                    if (tn == "m_IsActive=false") { inactive.Add(target); continue; }
                    if (!tn.StartsWith("onClick=") && !tn.StartsWith("onValueChanged=") && !tn.StartsWith("onPointer") && tn.IndexOf('=') > 0) { Values(target).Add(tn); continue; }
                    if (tn.StartsWith("onClick=") || tn.StartsWith("onValueChanged=") || tn.StartsWith("onPointer"))
                    {
                        var click = target.AddComponent<PersistentClick>();
                        click.valueChanged = tn.StartsWith("onValueChanged=");
                        string call = tn.Substring(tn.IndexOf('=') + 1);
                        click.pointerEvent = tn.StartsWith("onPointer") ? tn.Substring(2, tn.IndexOf('=') - 2) : null;
                        int open = call.IndexOf('(');
                        click.method = open < 0 ? call : call.Substring(0, open);
                        click.argument = open < 0 ? null : call.Substring(open + 1).TrimEnd(')');
                        clicks.Add(click);
                        continue;
                    }
                    Type t = FindComponentType(tn);
                    if (t == null) { Debug.LogWarning("Prefab " + name + ": no component type " + tn); continue; }
                    added.Add(target.GetComponent(t) ?? target.AddComponent(t));
                }
            }
            foreach (Component c in added) { SetValues(c, c.gameObject); FillFields(c); }
            foreach (Component c in go.GetComponentsInChildren<Component>(true)) EmptyLists(c);
            // A model's renderer holds its (blank) material, as the art's renderer does.
            foreach (Component c in added) if (c is Renderer r && r.sharedMaterial == null) r.sharedMaterial = new Material(Shader.Find("Standard")) { name = name };
            foreach (PersistentClick p in clicks)
            {
                p.button = p.GetComponent<UI.Button>();
                p.toggle = p.GetComponent<UI.Toggle>();
                if (p.pointerEvent != null) p.trigger = p.GetComponent<EventSystems.EventTrigger>() ?? p.gameObject.AddComponent<EventSystems.EventTrigger>();
                for (Transform t = p.transform; t != null && p.receiver == null; t = t.parent)
                    foreach (Component c in t.GetComponents<Component>())
                        if (p.Find(c.GetType()) != null) { p.receiver = c; break; }
                if (p.valueChanged && p.receiver == null && p.toggle != null) { p.page = Child(go, p.method); continue; }
                if ((p.valueChanged ? p.toggle == null && p.GetComponent<UI.InputField>() == null : p.button == null && p.trigger == null) || p.receiver == null) Debug.LogWarning("Prefab " + name + ": no button or no method " + p.method);
            }
            foreach (GameObject g in inactive) g.SetActive(false);
            return go;
        }

        // "field=value" saved on an object: a value of its components, or of the [Serializable] element it holds.
        static readonly Dictionary<GameObject, List<string>> s_Values = new Dictionary<GameObject, List<string>>();
        internal static List<string> Values(GameObject go) => s_Values.TryGetValue(go, out var l) ? l : (s_Values[go] = new List<string>());
        internal static void SetValues(object o, GameObject go)
        {
            if (!s_Values.TryGetValue(go, out var list)) return;
            foreach (string v in list)
            {
                FieldInfo f = o.GetType().GetField(v.Substring(0, v.IndexOf('=')), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                string value = v.Substring(v.IndexOf('=') + 1);
                // An engine component's setting is a property (a collider's isTrigger, size); a vector is "(x,y,z)".
                PropertyInfo p = f == null ? o.GetType().GetProperty(v.Substring(0, v.IndexOf('='))) : null;
                if (p != null && p.CanWrite && p.PropertyType == typeof(Vector3))
                {
                    float[] xyz = Array.ConvertAll(value.Trim('(', ')').Split(','), x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture));
                    p.SetValue(o, new Vector3(xyz[0], xyz[1], xyz[2]));
                }
                // A value that is no such setting is another component's field of that name (ToggleChange's isOn beside Toggle.isOn).
                else if (p != null && p.CanWrite)
                    try { p.SetValue(o, Convert.ChangeType(value, p.PropertyType, System.Globalization.CultureInfo.InvariantCulture)); } catch (FormatException) { }
                if (f == null) continue;
                // "field=." points a component field at that component of the object itself (a prefab's self reference).
                if (value == "." && o is Component self) f.SetValue(o, self.GetComponent(f.FieldType));
                else if (f.FieldType == typeof(Sprite[])) f.SetValue(o, Array.ConvertAll(value.Split('|'), Assets.BlankSprite));
                else if (f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType))
                {
                    GameObject other = Child(go.transform.root.gameObject, value);
                    f.SetValue(o, f.FieldType == typeof(GameObject) ? other : (other.GetComponent(f.FieldType) ?? other.AddComponent(f.FieldType)));
                }
                else f.SetValue(o, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, value) : Convert.ChangeType(value, f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        // A listener set in the prefab (a persistent call): once the copy wakes, a click on `button` calls `method` of `receiver`;
        // "onValueChanged=Method" on a toggle calls Method(bool) with the toggle's new value (a dynamic call);
        // "onPointerDown=Method(arg)" (Up, Exit, ...) is an entry of the object's EventTrigger for that pointer event.
        internal sealed class PersistentClick : MonoBehaviour
        {
            public UI.Button button;
            public EventSystems.EventTrigger trigger;
            public UI.Toggle toggle;
            public bool valueChanged;
            public Component receiver;
            public string method, argument, pointerEvent;
            public GameObject page;
            internal MethodInfo Find(Type type)
            {
                foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public))
                    if (m.Name == method && m.GetParameters().Length == (argument == null && !valueChanged ? 0 : 1)) return m;
                // "onValueChanged=Method" naming a method with no parameter: the engine's void persistent call.
                foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public))
                    if (m.Name == method && valueChanged && argument == null && m.GetParameters().Length == 0) return m;
                return null;
            }
            // The listener's own exception surfaces, as the engine's persistent call gives it.
            void Call(MethodInfo m, object[] args)
            {
                try { m.Invoke(receiver, args); }
                catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            }
            // The saved argument: "." is the object argument naming this object (its component of the parameter's type).
            object Saved(MethodInfo m)
            {
                Type t = m.GetParameters()[0].ParameterType;
                if (argument == ".") return t == typeof(GameObject) ? gameObject : GetComponent(t);
                return Convert.ChangeType(argument, t, System.Globalization.CultureInfo.InvariantCulture);
            }
            void Awake()
            {
                if (valueChanged && toggle != null && page != null) { toggle.onValueChanged.AddListener(page.SetActive); return; }
                if (valueChanged && receiver != null)
                {
                    MethodInfo v = Find(receiver.GetType());
                    // "onValueChanged=Method(arg)": the call keeps its saved argument (a static call), not the new value.
                    object[] saved = argument == null ? null : new[] { Saved(v) };
                    if (toggle != null) toggle.onValueChanged.AddListener(on => Call(v, saved ?? (v.GetParameters().Length == 0 ? null : new object[] { on })));
                    else if (GetComponent<UI.InputField>() != null) GetComponent<UI.InputField>().onValueChanged.AddListener(text => Call(v, saved ?? new object[] { text }));
                    return;
                }
                if ((button == null && trigger == null) || receiver == null) return;
                MethodInfo m = Find(receiver.GetType());
                object[] args = argument == null ? null : new[] { Saved(m) };
                if (pointerEvent == null) { if (button != null) button.onClick.AddListener(() => Call(m, args)); return; }
                var entry = new EventSystems.EventTrigger.Entry { eventID = (EventSystems.EventTriggerType)Enum.Parse(typeof(EventSystems.EventTriggerType), pointerEvent) };
                entry.callback.AddListener(_ => Call(m, args));
                trigger.triggers.Add(entry);
            }
        }

        // The child at a slash-separated path below `root`, made (blank) where missing.
        static GameObject Child(GameObject root, string path)
        {
            Transform t = root.transform;
            foreach (string part in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Transform next = t.Find(part);
                if (next == null)
                {
                    var child = new GameObject(part, t is RectTransform);
                    child.transform.SetParentRaw(t);
                    GameObject.s_All.Remove(child);
                    next = child.transform;
                }
                t = next;
            }
            return t.gameObject;
        }

        static Transform FindNamed(Transform t, string name, StringComparison how = StringComparison.Ordinal)
        {
            for (int i = 0; i < t.childCount; i++)
            {
                Transform c = t.GetChild(i);
                if (string.Equals(c.name, name, how)) return c;
                Transform d = FindNamed(c, name, how);
                if (d != null) return d;
            }
            return null;
        }
        public static GameObject Load(string hookFile, string name) => Build(name, File.ReadAllLines(hookFile, Encoding.UTF8));

        // As the engine's serializer does, a serialized array or list of a project class that nothing set (a component the
        // prefab or scene makes, a blank child's, an asset) is empty, never null.
        internal static void EmptyLists(object o)
        {
            for (Type t = o.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && f.GetValue(o) == null
                        && (f.FieldType.IsArray || (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))))
                        f.SetValue(o, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType));
        }

        internal static void FillFields(Component c) => FillFields(c, c.transform);
        // `c` is a component or a [Serializable] plain object whose fields look below `scope`.
        static void FillFields(object c, Transform scope)
        {
            // An engine component (e.g. ScrollRect.m_Content) takes only a child the hook names ("Content"); it gets no blank one.
            for (Type t = c.GetType(); t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool engine = t.Assembly == typeof(Object).Assembly;
                    if (f.IsInitOnly || f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false) || engine)) continue;
                    Type ft = f.FieldType;
                    // As the engine's serializer does, a serialized array or list is never null (and a saved one replaces the
                    // initial value); the children of a child named after it are its elements (a sprite element: blank art
                    // named after its child); a [Serializable] plain element is filled from its child.
                    if (!engine && (ft.IsArray || (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))) && (!(f.GetValue(c) is IList l0 && l0.Count > 0) || FindNamed(scope, f.Name) != null))
                    {
                        Type et = ft.IsArray ? ft.GetElementType() : ft.GetGenericArguments()[0];
                        Transform holder = FindNamed(scope, f.Name);
                        bool plain = et.IsSerializable && !typeof(Object).IsAssignableFrom(et) && !et.IsAbstract && et.IsClass && et != typeof(string);
                        var items = new List<object>();
                        // Where some of the holder's children carry the element's component, only those are elements (the others
                        // are the holder's own parts).
                        bool some = holder != null && typeof(Component).IsAssignableFrom(et) && Enumerable.Range(0, holder.childCount).Any(i => holder.GetChild(i).GetComponent(et) != null);
                        if (holder != null && (plain || et == typeof(GameObject) || et == typeof(Sprite) || typeof(Component).IsAssignableFrom(et) && !et.IsAbstract))
                            for (int i = 0; i < holder.childCount; i++)
                            {
                                GameObject e = holder.GetChild(i).gameObject;
                                if (some && e.GetComponent(et) == null) continue;
                                object o = plain ? Activator.CreateInstance(et, true) : null;
                                if (plain) { FillFields(o, e.transform); SetValues(o, e); }
                                items.Add(plain ? o : et == typeof(GameObject) ? e : et == typeof(Sprite) ? Assets.BlankSprite(e.name) : (e.GetComponent(et) ?? e.AddComponent(et)));
                            }
                        IList list = ft.IsArray ? Array.CreateInstance(et, items.Count) : (IList)Activator.CreateInstance(ft);
                        for (int i = 0; i < items.Count; i++) if (ft.IsArray) list[i] = items[i]; else list.Add(items[i]);
                        f.SetValue(c, list);
                    }
                    // A serialized [Serializable] plain object is never null either; its fields look below the child
                    // named after it, or where the component's own fields look.
                    if (!engine && ft.IsClass && ft.IsSerializable && !ft.IsArray && !ft.IsGenericType && !ft.IsAbstract && ft != typeof(string)
                        && !typeof(Object).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft) && f.GetValue(c) == null
                        && ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                    {
                        object o = Activator.CreateInstance(ft, true);
                        FillFields(o, FindNamed(scope, f.Name) ?? scope);
                        f.SetValue(c, o);
                        continue;
                    }
                    // A sprite the prefab names is art: a blank placeholder named after the field.
                    if (ft == typeof(Sprite) && !engine && f.GetValue(c) == null) f.SetValue(c, Assets.BlankSprite(f.Name));
                    bool isGo = ft == typeof(GameObject), isComp = typeof(Component).IsAssignableFrom(ft);
                    if (!isGo && !isComp) continue;
                    if (f.GetValue(c) is Object existing && existing) continue;
                    if (c is Component owner && s_Values.TryGetValue(owner.gameObject, out var saved) && saved.Contains(f.Name + "=.")) continue;
                    // A project field may name its child in another case ("infomation" -> "Infomation").
                    Transform named = FindNamed(scope, engine && f.Name.StartsWith("m_") ? f.Name.Substring(2) : f.Name)
                        ?? (engine ? null : FindNamed(scope, f.Name, StringComparison.OrdinalIgnoreCase))
                        // A toggle's group may be shared by list rows: a "Group" anywhere in the prefab; else its parent's.
                        ?? (ft == typeof(UI.ToggleGroup) ? FindNamed(scope.root, "Group") ?? (scope.parent != null && scope.parent.GetComponent<UI.ToggleGroup>() != null ? scope.parent : null) : null);
                    if (named == null && (engine || ft.IsAbstract)) continue;
                    // A project component the prefab holds above (its panel) is what such a field points at.
                    Component above = null;
                    for (Transform up = scope.parent; named == null && isComp && ft.Assembly != typeof(Object).Assembly && up != null && above == null; up = up.parent)
                        above = up.GetComponent(ft);
                    if (above != null) { f.SetValue(c, above); continue; }
                    GameObject child = named != null ? named.gameObject : new GameObject(f.Name, ft == typeof(RectTransform) || scope is RectTransform);
                    if (named == null) { child.transform.SetParentRaw(scope); GameObject.s_All.Remove(child); }
                    object value = isGo ? child : (child.GetComponent(ft) ?? (ft.IsAbstract ? null : child.AddComponent(ft)));
                    f.SetValue(c, value);
                }
        }
    }

    // Shared asset lookup and placeholder making for Resources, AssetBundle and the web loaders.
    internal static class Assets
    {
        static readonly string[] TextExt = { ".bytes", ".txt", ".json", ".xml", ".lua", ".csv", ".tsv", ".html", ".htm", ".yaml", ".fnt" };
        static readonly string[] ImageExt = { ".png", ".jpg", ".jpeg", ".tga" };
        static readonly string[] AudioExt = { ".mp3", ".wav", ".ogg" };

        internal static Sprite BlankSprite(string name)
        {
            var tex = new Texture2D(4, 4) { name = name };
            Sprite s = Sprite.Create(tex, new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
            s.name = name;
            return s;
        }

        static bool Is(string ext, string[] list) => Array.IndexOf(list, ext.ToLowerInvariant()) >= 0;

        // Finds the file for an asset name below `root`: by path, by file name, or by file name without extension.
        internal static string FindFile(string root, string assetName)
        {
            if (root == null || string.IsNullOrEmpty(assetName)) return null;
            string direct = Path.Combine(root, assetName);
            if (File.Exists(direct)) return direct;
            if (!Directory.Exists(root)) return null;
            string file = Path.GetFileName(assetName.Replace('\\', '/'));
            string bare = Path.GetFileNameWithoutExtension(file);
            string byBare = null;
            foreach (string f in Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories))
            {
                string fn = Path.GetFileName(f);
                if (fn.EndsWith(PrefabHook.FileSuffix, StringComparison.OrdinalIgnoreCase) || fn.EndsWith(".meta", StringComparison.OrdinalIgnoreCase)) continue;
                if (string.Equals(fn, file, StringComparison.OrdinalIgnoreCase)) return f;
                if (byBare == null && (string.Equals(Path.GetFileNameWithoutExtension(fn), file, StringComparison.OrdinalIgnoreCase)
                    || (file != bare && string.Equals(Path.GetFileNameWithoutExtension(fn), bare, StringComparison.OrdinalIgnoreCase) && Path.GetExtension(file) == "")))
                    byBare = f;
            }
            return byBare;
        }
        static string FindHook(string root, string assetName)
        {
            if (root == null || !Directory.Exists(root)) return null;
            string file = Path.GetFileName(assetName.Replace('\\', '/'));
            string bare = file.EndsWith(".prefab", StringComparison.OrdinalIgnoreCase) ? file.Substring(0, file.Length - 7) : file;
            foreach (string f in Directory.EnumerateFiles(root, "*" + PrefabHook.FileSuffix, SearchOption.AllDirectories))
                if (string.Equals(Path.GetFileName(f), bare + PrefabHook.FileSuffix, StringComparison.OrdinalIgnoreCase)) return f;
            return null;
        }

        static Type TypeForExtension(string ext)
        {
            ext = ext.ToLowerInvariant();
            if (ext == ".prefab") return typeof(GameObject);
            if (Is(ext, TextExt)) return typeof(TextAsset);
            if (Is(ext, ImageExt)) return typeof(Texture2D);
            if (Is(ext, AudioExt)) return typeof(AudioClip);
            if (ext == ".mat") return typeof(Material);
            if (ext == ".spriteatlas") return typeof(SpriteAtlas);
            if (ext == ".controller" || ext == ".overridecontroller") return typeof(RuntimeAnimatorController);
            if (ext == ".anim") return typeof(AnimationClip);
            if (ext == ".ttf" || ext == ".otf" || ext == ".fontsettings") return typeof(Font);
            if (ext == ".shader") return typeof(Shader);
            return null;
        }

        // Loads the asset `assetName` of `type` (null/Object = by extension) found below `root`.
        internal static Object Load(string root, string assetName, Type type)
        {
            if (type == null || type == typeof(Object)) type = null;
            string hook = (type == null || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) ? FindHook(root, assetName) : null;
            string file = hook == null ? FindFile(root, assetName) : null;
            string ext = Path.GetExtension(file ?? assetName);
            Type t = type ?? (hook != null ? typeof(GameObject) : TypeForExtension(ext));
            if (t == null && file != null && ext.Equals(".asset", StringComparison.OrdinalIgnoreCase)) t = ScriptType(file);
            if (t == null)
            {
                if (file == null) return null;
                t = typeof(TextAsset);
            }
            string name = Path.GetFileNameWithoutExtension(assetName.Replace('\\', '/'));
            if (hook != null && (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)))
            {
                GameObject go = PrefabHook.Load(hook, name);
                return t == typeof(GameObject) ? go : go.GetComponent(t);
            }
            return Make(t, name, file);
        }

        // A ".asset" file is a ScriptableObject in JSON; its "m_Script" member names the class, as the engine's asset does.
        static Type ScriptType(string file)
        {
            try
            {
                using (var doc = System.Text.Json.JsonDocument.Parse(File.ReadAllText(file)))
                    if (doc.RootElement.TryGetProperty("m_Script", out System.Text.Json.JsonElement script))
                    {
                        Type t = PrefabHook.FindType(script.GetString(), typeof(ScriptableObject));
                        if (t != null) return t;
                    }
            }
            catch (Exception e) { Debug.LogWarning("Asset " + file + ": " + e.Message); }
            return null;
        }

        internal static Object Make(Type t, string name, string file)
        {
            byte[] data = file != null ? File.ReadAllBytes(file) : null;
            if (t == typeof(TextAsset)) return data == null ? null : new TextAsset(data, name);
            if (t == typeof(GameObject)) return GameObject.CreateAsset(name);
            if (typeof(Component).IsAssignableFrom(t)) { GameObject go = GameObject.CreateAsset(name); return go.GetComponent(t) ?? go.AddComponent(t); }
            if (t == typeof(Texture2D) || t == typeof(Texture))
            {
                var tex = new Texture2D(4, 4) { name = name };
                if (data != null) tex.LoadImage(data);
                return tex;
            }
            if (t == typeof(Sprite))
            {
                if (data == null) return BlankSprite(name);
                var tex = new Texture2D(4, 4) { name = name };
                tex.LoadImage(data);
                Sprite s = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                s.name = name;
                return s;
            }
            if (t == typeof(AudioClip)) { AudioClip c = AudioClip.Create(name, 44100, 1, 44100, false); return c; }
            if (t == typeof(Material)) return new Material(Shader.Find("Standard")) { name = name };
            if (t == typeof(Shader)) return Shader.Find(name);
            if (typeof(ScriptableObject).IsAssignableFrom(t))
            {
                ScriptableObject so = null;
                string json = data != null ? Encoding.UTF8.GetString(data).Trim() : null;
                if (json != null && json.StartsWith("{"))
                {
                    try { so = (ScriptableObject)System.Text.Json.JsonSerializer.Deserialize(json, t, new System.Text.Json.JsonSerializerOptions { IncludeFields = true }); so?.Init(); }
                    catch (Exception e) { Debug.LogWarning("Asset " + name + ": " + e.Message); }
                }
                so = so ?? ScriptableObject.CreateInstance(t);
                // A serialized array or list the file leaves out is empty, never null.
                PrefabHook.EmptyLists(so);
                so.name = name;
                return so;
            }
            if (typeof(Object).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                var o = (Object)Activator.CreateInstance(t, true);
                o.name = name;
                return o;
            }
            return null;
        }

        internal static IEnumerable<string> AssetNames(string root)
        {
            if (root == null || !Directory.Exists(root)) yield break;
            foreach (string f in Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories))
            {
                string rel = Path.GetRelativePath(root, f).Replace('\\', '/');
                if (rel.EndsWith(".meta", StringComparison.OrdinalIgnoreCase)) continue;
                yield return rel.EndsWith(PrefabHook.FileSuffix, StringComparison.OrdinalIgnoreCase) ? rel.Substring(0, rel.Length - 4) : rel;
            }
        }

        static List<string> s_ResourceRoots;
        internal static List<string> ResourceRoots
        {
            get
            {
                if (s_ResourceRoots != null) return s_ResourceRoots;
                s_ResourceRoots = new List<string>();
                if (Directory.Exists(Application.dataPath))
                    foreach (string d in Directory.EnumerateDirectories(Application.dataPath, "Resources", SearchOption.AllDirectories)) s_ResourceRoots.Add(d);
                return s_ResourceRoots;
            }
        }
        // Resources paths are relative to a Resources folder and carry no extension.
        internal static Object LoadResource(string path, Type type)
        {
            foreach (string root in ResourceRoots)
            {
                string dir = Path.Combine(root, Path.GetDirectoryName(path) ?? "");
                string bare = Path.GetFileName(path);
                if (!Directory.Exists(dir)) continue;
                if (File.Exists(Path.Combine(dir, bare + PrefabHook.FileSuffix)) && (type == null || type == typeof(Object) || type == typeof(GameObject)))
                    return PrefabHook.Load(Path.Combine(dir, bare + PrefabHook.FileSuffix), bare);
                foreach (string f in Directory.EnumerateFiles(dir, bare + ".*"))
                {
                    if (f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase) || Path.GetFileNameWithoutExtension(f) != bare) continue;
                    Type t = type == null || type == typeof(Object) ? TypeForExtension(Path.GetExtension(f)) ?? typeof(TextAsset) : type;
                    return Make(t, bare, f);
                }
            }
            return null;
        }
    }

    public sealed class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public static class Resources
    {
        public static Object Load(string path) => Load(path, typeof(Object));
        public static Object Load(string path, Type systemTypeInstance) => Assets.LoadResource(path, systemTypeInstance);
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static ResourceRequest LoadAsync(string path) => LoadAsync(path, typeof(Object));
        public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            var r = new ResourceRequest();
            EngineLoop.Post(() => { r.asset = Load(path, type); r.Complete(); });
            return r;
        }
        public static void UnloadAsset(Object assetToUnload) { }
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Complete(); GC.Collect(); return op; }
    }

    public sealed class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }
    public sealed class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
        public Object[] allAssets { get; internal set; } = new Object[0];
    }

    public class AssetBundle : Object
    {
        static readonly List<AssetBundle> s_Loaded = new List<AssetBundle>();
        string m_Folder, m_File;
        byte[] m_Memory;

        public static AssetBundle LoadFromFile(string path) => LoadFromFile(path, 0, 0);
        public static AssetBundle LoadFromFile(string path, uint crc) => LoadFromFile(path, crc, 0);
        public static AssetBundle LoadFromFile(string path, uint crc, ulong offset)
        {
            if (string.IsNullOrEmpty(path)) return null;
            if (path.StartsWith("file://")) path = new Uri(path).LocalPath;
            AssetBundle b;
            if (Directory.Exists(path)) b = new AssetBundle { m_Folder = path };
            else if (File.Exists(path)) b = new AssetBundle { m_File = path };
            else { Debug.LogError("Unable to open archive file: " + path); return null; }
            b.name = Path.GetFileName(path.TrimEnd('/', '\\'));
            s_Loaded.Add(b);
            return b;
        }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) => LoadFromFileAsync(path, 0);
        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc)
        {
            var r = new AssetBundleCreateRequest();
            EngineLoop.Post(() => { r.assetBundle = LoadFromFile(path); r.Complete(); });
            return r;
        }
        // A bundle held in memory: its bytes form one asset (a TextAsset), named after the bundle.
        public static AssetBundle LoadFromMemory(byte[] binary) => LoadFromMemory(binary, 0);
        public static AssetBundle LoadFromMemory(byte[] binary, uint crc)
        {
            if (binary == null || binary.Length == 0) { Debug.LogError("Failed to decompress data for the AssetBundle 'Memory'."); return null; }
            var b = new AssetBundle { m_Memory = binary, name = "Memory" };
            s_Loaded.Add(b);
            return b;
        }
        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary)
        {
            var r = new AssetBundleCreateRequest();
            EngineLoop.Post(() => { r.assetBundle = LoadFromMemory(binary); r.Complete(); });
            return r;
        }
        public static AssetBundle[] GetAllLoadedAssetBundles() => s_Loaded.ToArray();
        public static void UnloadAllAssetBundles(bool unloadAllObjects) { foreach (AssetBundle b in s_Loaded.ToArray()) b.Unload(unloadAllObjects); }

        public bool isStreamedSceneAssetBundle => false;
        // The asset named like the bundle (or its only asset); a prefab placeholder when neither exists.
        public Object mainAsset
        {
            get
            {
                string bare = Path.GetFileNameWithoutExtension(name);
                if (m_Folder != null && Assets.FindFile(m_Folder, bare) == null)
                {
                    var names = new List<string>(Assets.AssetNames(m_Folder));
                    if (names.Count == 1) return LoadAsset(names[0]);
                }
                if (m_Folder != null) return LoadAsset(bare) ?? LoadAsset(bare, typeof(GameObject));
                // A single-file or in-memory bundle is taken as a prefab bundle: "<name>.prefab.txt" beside the file, or a blank prefab.
                string hook = m_File != null ? Path.Combine(Path.GetDirectoryName(Path.GetFullPath(m_File)), bare + PrefabHook.FileSuffix) : null;
                return hook != null && File.Exists(hook) ? PrefabHook.Load(hook, bare) : GameObject.CreateAsset(bare);
            }
        }
        public string[] GetAllScenePaths() => new string[0];
        public string[] GetAllAssetNames()
        {
            if (m_Folder != null) return new List<string>(Assets.AssetNames(m_Folder)).ToArray();
            return new[] { m_File != null ? Path.GetFileName(m_File) : name };
        }
        public bool Contains(string assetName) => m_Folder != null ? Assets.FindFile(m_Folder, assetName) != null : string.Equals(assetName, name, StringComparison.OrdinalIgnoreCase);

        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name, typeof(T)) as T;
        public Object LoadAsset(string name, Type type)
        {
            if (m_Destroyed) return null;
            if (type == typeof(AssetBundleManifest)) return AssetBundleManifest.Read(this, name);
            if (m_Folder != null) return Assets.Load(m_Folder, name, type);
            string bare = Path.GetFileNameWithoutExtension(name);
            bool self = m_File != null && (string.Equals(Path.GetFileName(m_File), name, StringComparison.OrdinalIgnoreCase) || string.Equals(Path.GetFileNameWithoutExtension(m_File), bare, StringComparison.OrdinalIgnoreCase));
            if ((self || m_Memory != null) && (type == null || type == typeof(Object) || type == typeof(TextAsset)))
                return new TextAsset(m_Memory ?? File.ReadAllBytes(m_File), bare);
            return Assets.Load(null, name, type);
        }
        public AssetBundleRequest LoadAssetAsync(string name) => LoadAssetAsync(name, typeof(Object));
        public AssetBundleRequest LoadAssetAsync<T>(string name) => LoadAssetAsync(name, typeof(T));
        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            var r = new AssetBundleRequest();
            EngineLoop.Post(() => { r.asset = LoadAsset(name, type); r.allAssets = r.asset != null ? new[] { r.asset } : new Object[0]; r.Complete(); });
            return r;
        }
        public Object[] LoadAllAssets() => LoadAllAssets(typeof(Object));
        public T[] LoadAllAssets<T>() where T : Object => Array.ConvertAll(LoadAllAssets(typeof(T)), o => (T)o);
        public Object[] LoadAllAssets(Type type)
        {
            var l = new List<Object>();
            foreach (string n in GetAllAssetNames())
            {
                Object o = LoadAsset(n, type);
                if (o != null && (type == null || type.IsInstanceOfType(o))) l.Add(o);
            }
            return l.ToArray();
        }
        public AssetBundleRequest LoadAllAssetsAsync() => LoadAllAssetsAsync(typeof(Object));
        public AssetBundleRequest LoadAllAssetsAsync<T>() => LoadAllAssetsAsync(typeof(T));
        public AssetBundleRequest LoadAllAssetsAsync(Type type)
        {
            var r = new AssetBundleRequest();
            EngineLoop.Post(() => { r.allAssets = LoadAllAssets(type); r.asset = r.allAssets.Length > 0 ? r.allAssets[0] : null; r.Complete(); });
            return r;
        }
        public void Unload(bool unloadAllLoadedObjects) { s_Loaded.Remove(this); m_Destroyed = true; }

        // The text of a single-file or in-memory bundle (a scene bundle's plain-text scene), else null.
        internal string Text() => m_Memory != null ? Encoding.UTF8.GetString(m_Memory) : m_File != null ? File.ReadAllText(m_File) : null;
        internal string Folder => m_Folder;
        internal string FilePath => m_File;
    }

    // The manifest of a folder of bundles: read from a "AssetBundleManifest" text file in the manifest bundle
    // (lines "bundle: dep1 dep2 ..."), else every file/folder beside the manifest bundle is a bundle with no dependencies.
    public class AssetBundleManifest : Object
    {
        readonly Dictionary<string, string[]> m_Deps = new Dictionary<string, string[]>();
        internal static AssetBundleManifest Read(AssetBundle bundle, string name)
        {
            var m = new AssetBundleManifest { name = name };
            string listFile = bundle.Folder != null ? Assets.FindFile(bundle.Folder, name) : null;
            if (listFile != null)
                foreach (string line in File.ReadAllLines(listFile))
                {
                    string l = line.Trim();
                    if (l.Length == 0 || l.StartsWith("#")) continue;
                    int c = l.IndexOf(':');
                    string key = (c < 0 ? l : l.Substring(0, c)).Trim();
                    m.m_Deps[key] = c < 0 ? new string[0] : l.Substring(c + 1).Split(new[] { ' ', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                }
            else
            {
                string self = bundle.Folder ?? bundle.FilePath;
                string dir = self != null ? Path.GetDirectoryName(Path.GetFullPath(self).TrimEnd('/', '\\')) : null;
                if (dir != null && Directory.Exists(dir))
                    foreach (string e in Directory.EnumerateFileSystemEntries(dir))
                    {
                        string n = Path.GetFileName(e);
                        if (n.EndsWith(".manifest") || n.EndsWith(".meta") || Path.GetFullPath(e) == Path.GetFullPath(self)) continue;
                        m.m_Deps[n] = new string[0];
                    }
            }
            return m;
        }
        public string[] GetAllAssetBundles() { var k = new List<string>(m_Deps.Keys); k.Sort(StringComparer.Ordinal); return k.ToArray(); }
        public string[] GetDirectDependencies(string assetBundleName) => m_Deps.TryGetValue(assetBundleName, out string[] d) ? (string[])d.Clone() : new string[0];
        public string[] GetAllDependencies(string assetBundleName)
        {
            var seen = new List<string>();
            var stack = new Stack<string>(GetDirectDependencies(assetBundleName));
            while (stack.Count > 0)
            {
                string d = stack.Pop();
                if (d == assetBundleName || seen.Contains(d)) continue;
                seen.Add(d);
                foreach (string x in GetDirectDependencies(d)) stack.Push(x);
            }
            return seen.ToArray();
        }
    }

}
