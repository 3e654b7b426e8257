// Stand-in for the Unity engine: UnityEngine.SceneManagement. A scene is just a name; a single-mode load destroys the
// objects not marked DontDestroyOnLoad and fires sceneLoaded.
// A scene's objects come from a plain-text scene: one hierarchy path of an empty GameObject a line ("a/b/c"; '#' starts
// a comment; "a/b: Type1 Type2 tag=T" adds components, whose serialized fields take the children named after them as a
// prefab's do, and a tag; "name=value" there sets that field or setting of the object's components or transform as in a
// prefab, e.g. "eventType=1 isTrigger=true size=(8,4,8) localPosition=(11,5,56)"; "m_IsActive=false" saves it inactive), read from "Assets/Scenes/<name>.unity.txt" for a scene of the build, else from a loaded
// bundle whose text starts with the line "#scene <name>" (a scene bundle). A scene with neither is empty.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Keeps loaded scenes as a list of names with build indexes. Every load is posted to
    /// EngineLoop and runs later in DoLoad, which updates that list and the active scene before
    /// MakeObjects builds the objects and sceneLoaded fires.
    /// </summary>
    public enum LoadSceneMode { Single, Additive }

    public struct Scene : IEquatable<Scene>
    {
        internal string m_Name;
        internal int m_Index;
        public string name => m_Name;
        public string path => m_Name == null ? null : "Assets/Scenes/" + m_Name + ".unity";
        public int buildIndex => m_Index;
        public bool isLoaded { get { string n = m_Name; return n != null && SceneManager.s_Loaded.Exists(s => s.m_Name == n); } }
        public bool IsValid() => m_Name != null;
        public int rootCount => GetRootGameObjects().Length;
        /// <summary>
        /// Returns the root objects of every loaded scene, not only those of this scene as Unity
        /// does.
        /// </summary>
        public GameObject[] GetRootGameObjects() => GameObject.s_All.FindAll(g => g.transform.parent == null).ToArray();
        public static bool operator ==(Scene a, Scene b) => a.m_Name == b.m_Name;
        public static bool operator !=(Scene a, Scene b) => !(a == b);
        public bool Equals(Scene o) => this == o;
        public override bool Equals(object o) => o is Scene s && this == s;
        public override int GetHashCode() => m_Name?.GetHashCode() ?? 0;
    }

    public static class SceneManager
    {
        internal static readonly List<Scene> s_Loaded = new List<Scene> { new Scene { m_Name = "Main", m_Index = 0 } };
        static Scene s_Active = s_Loaded[0];
        static readonly List<string> s_BuildNames = new List<string> { "Main" };

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        public static int sceneCount => s_Loaded.Count;
        public static int sceneCountInBuildSettings => s_BuildNames.Count;
        public static Scene GetActiveScene() => s_Active;
        /// <summary>
        /// Always true, even for a scene that is not loaded; Unity returns false then.
        /// </summary>
        public static bool SetActiveScene(Scene scene) { Scene old = s_Active; s_Active = scene; activeSceneChanged?.Invoke(old, scene); return true; }
        public static Scene GetSceneAt(int index) => s_Loaded[index];
        public static Scene GetSceneByName(string name) => s_Loaded.Find(s => s.m_Name == name);

        static Scene Make(string name)
        {
            int i = s_BuildNames.IndexOf(name);
            // An unknown name is added to the build list here, so any name loads; Unity refuses a
            // scene that is not in the build settings.
            if (i < 0) { s_BuildNames.Add(name); i = s_BuildNames.Count - 1; }
            return new Scene { m_Name = name, m_Index = i };
        }
        static string NameOf(int index) => index >= 0 && index < s_BuildNames.Count ? s_BuildNames[index] : "Scene" + index;

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(int sceneBuildIndex) => LoadScene(NameOf(sceneBuildIndex), LoadSceneMode.Single);
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => LoadScene(NameOf(sceneBuildIndex), mode);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => EngineLoop.Post(() => DoLoad(sceneName, mode));
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(NameOf(sceneBuildIndex), LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) => LoadSceneAsync(NameOf(sceneBuildIndex), mode);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            op.m_OnActivate = () => DoLoad(sceneName, mode);
            EngineLoop.Post(() => op.SetProgress(0.9f));
            return op;
        }
        /// <summary>
        /// Runs at once and removes only the name: no object is destroyed, unlike Unity, which
        /// unloads the scene's objects.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            int i = s_Loaded.FindIndex(s => s.m_Name == sceneName);
            if (i >= 0) { Scene s = s_Loaded[i]; s_Loaded.RemoveAt(i); sceneUnloaded?.Invoke(s); }
            op.Complete();
            return op;
        }
        public static AsyncOperation UnloadSceneAsync(Scene scene) => UnloadSceneAsync(scene.name);

        static void MakeObjects(string name)
        {
            string file = System.IO.Path.Combine(Application.dataPath, "Scenes", name + ".unity.txt");
            string text = System.IO.File.Exists(file) ? System.IO.File.ReadAllText(file) : null;
            foreach (AssetBundle b in AssetBundle.GetAllLoadedAssetBundles())
                if (text == null && b.Text() is string t && t.StartsWith("#scene " + name)) text = t;
            if (text == null) return;
            var made = new Dictionary<string, GameObject>();
            var added = new List<Component>();
            var inactive = new List<GameObject>();
            foreach (string raw in text.Split('\n'))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                int colon = line.IndexOf(':');
                string path = null;
                foreach (string part in (colon < 0 ? line : line.Substring(0, colon)).Trim().Split('/'))
                {
                    string parent = path;
                    path = path == null ? part : path + "/" + part;
                    if (made.ContainsKey(path)) continue;
                    var go = new GameObject(part);
                    if (parent != null) go.transform.SetParent(made[parent].transform, false);
                    made[path] = go;
                }
                if (colon < 0) continue;
                foreach (string tn in line.Substring(colon + 1).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (tn.StartsWith("tag=")) { made[path].tag = tn.Substring(4); continue; }
                    if (tn == "m_IsActive=false") { inactive.Add(made[path]); continue; }
                    if (tn.IndexOf('=') > 0) { PrefabHook.Values(made[path]).Add(tn); continue; }
                    Type t = PrefabHook.FindComponentType(tn);
                    if (t == null) Debug.LogWarning("Scene " + name + ": no component type " + tn);
                    else added.Add(made[path].AddComponent(t));
                }
            }
            // As for a prefab, a component's serialized fields take the children named after them.
            foreach (GameObject go in made.Values) PrefabHook.SetValues(go.transform, go);
            foreach (Component c in added) { PrefabHook.SetValues(c, c.gameObject); PrefabHook.FillFields(c); }
            foreach (GameObject go in made.Values) foreach (Component c in go.GetComponents<Component>()) PrefabHook.EmptyLists(c);
            foreach (GameObject go in inactive) go.SetActive(false);
        }

        static void DoLoad(string name, LoadSceneMode mode)
        {
            Scene scene = Make(name);
            if (mode == LoadSceneMode.Single)
            {
                EngineLoop.DestroySceneObjects();
                foreach (Scene old in s_Loaded.ToArray()) sceneUnloaded?.Invoke(old);
                s_Loaded.Clear();
                s_Loaded.Add(scene);
                Scene prev = s_Active; s_Active = scene;
                activeSceneChanged?.Invoke(prev, scene);
                Time.LevelLoaded();
            }
            else if (!s_Loaded.Contains(scene)) s_Loaded.Add(scene);
            MakeObjects(name);
            sceneLoaded?.Invoke(scene, mode);
        }
    }
}
