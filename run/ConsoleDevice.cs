// Stand-in for the screen and touch device of a local run: reads lines on standard input while the player
// loop runs and applies them on the loop's thread, one line per frame.
//   click PATH        a click on the object at PATH (GameObject.Find path, e.g. UIRootCanvas/ui_login_panel/btn_login; the rest of the line;
//                     "name#2" in it is the second active child of that name)
//   type PATH TEXT    sets the text of the InputField at PATH and ends the edit
//   drag PATH DX DY   a finger pressed on the object at PATH and moved DX, DY pixels from its centre, held there (a joystick)
//   release PATH      lifts that finger
//   tap PATH          a finger tapping the screen where the main camera shows the world object at PATH (the game's touch)
//   show              prints the active objects (with their texts) to standard output
//   quit              Application.Quit()
// End of input leaves the game running.
using System;
using System.Collections.Concurrent;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ConsoleDevice : MonoBehaviour
{
    readonly ConcurrentQueue<string> m_lines = new ConcurrentQueue<string>();

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        new Thread(() => { string l; while ((l = Console.ReadLine()) != null) m_lines.Enqueue(l); }) { IsBackground = true }.Start();
    }

    void Update()
    {
        string line;
        if (!m_lines.TryDequeue(out line) || string.IsNullOrWhiteSpace(line)) return;
        string[] parts = line.Trim().Split(new[] { ' ' }, 3);
        try
        {
            switch (parts[0])
            {
                case "click": // the path is the rest of the line (a name may hold a space: "Scroll View")
                    string path = line.Trim().Substring(parts[0].Length + 1);
                    if (!SimulatedPointer.Click(Find(path))) throw new ArgumentException("nothing takes a click at " + path); break;
                case "drag": // the path is the line less its two last words
                    string[] words = line.Trim().Split(' ');
                    string dragged = string.Join(" ", words, 1, words.Length - 3);
                    var offset = new Vector2(float.Parse(words[words.Length - 2]), float.Parse(words[words.Length - 1]));
                    if (!SimulatedPointer.Drag(Find(dragged), offset)) throw new ArgumentException("nothing takes a drag at " + dragged); break;
                case "release":
                    if (!SimulatedPointer.Release(Find(line.Trim().Substring(8)))) throw new ArgumentException("nothing takes a drag at " + line.Trim().Substring(8)); break;
                case "tap":
                    if (!SimulatedPointer.Tap(Find(line.Trim().Substring(4)))) throw new ArgumentException("no camera shows " + line.Trim().Substring(4)); break;
                case "type":
                    InputField field = Find(parts[1]).GetComponent<InputField>();
                    field.text = parts.Length > 2 ? parts[2] : string.Empty;
                    field.onEndEdit.Invoke(field.text);
                    break;
                case "show": Console.WriteLine(Show()); break;
                case "quit": Application.Quit(); break;
                default: Console.WriteLine("device: unknown command " + parts[0]); break;
            }
            Console.WriteLine("device: ok " + line);
        }
        catch (Exception e)
        {
            Console.WriteLine("device: failed " + line + ": " + e.Message);
        }
    }

    static GameObject Find(string path)
    {
        GameObject go = GameObject.Find(path.Split('#')[0]);
        // "a/b#2/c": below the first "#", the second active child named b, and so on (children of one name).
        int hash = path.IndexOf('#');
        if (go != null && hash > 0)
        {
            Transform t = GameObject.Find(path.Substring(0, path.LastIndexOf('/', hash))).transform;
            foreach (string part in path.Substring(path.LastIndexOf('/', hash) + 1).Split('/'))
            {
                string[] nameIndex = part.Split('#');
                int n = nameIndex.Length > 1 ? int.Parse(nameIndex[1]) : 1;
                Transform next = null;
                for (int i = 0; i < t.childCount && next == null; i++)
                    if (t.GetChild(i).name == nameIndex[0] && t.GetChild(i).gameObject.activeInHierarchy && --n == 0) next = t.GetChild(i);
                t = next;
                if (t == null) break;
            }
            go = t == null ? null : t.gameObject;
        }
        if (go == null) throw new ArgumentException("no active object at " + path);
        return go;
    }

    static string Show()
    {
        var sb = new StringBuilder();
        foreach (GameObject root in UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects())
            if (root.activeInHierarchy) Show(root.transform, 0, sb);
        return sb.ToString();
    }

    static void Show(Transform t, int depth, StringBuilder sb)
    {
        sb.Append(' ', depth * 2).Append(t.name);
        Text text = t.GetComponent<Text>();
        if (text != null && text.enabled && !string.IsNullOrEmpty(text.text)) sb.Append(" \"").Append(text.text).Append('"');
        TextMesh mesh = t.GetComponent<TextMesh>();
        if (mesh != null && !string.IsNullOrEmpty(mesh.text)) sb.Append(" \"").Append(mesh.text).Append('"');
        sb.Append('\n');
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeSelf) Show(t.GetChild(i), depth + 1, sb);
    }
}
