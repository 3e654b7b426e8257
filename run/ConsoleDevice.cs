// Stand-in for the screen and touch device of a local run: reads lines on standard input while the player
// loop runs and applies them on the loop's thread, one line per frame.
//   click PATH        a click on the object at PATH (GameObject.Find path, e.g. UIRootCanvas/ui_login_panel/btn_login; the rest of the line)
//   type PATH TEXT    sets the text of the InputField at PATH and ends the edit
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
        GameObject go = GameObject.Find(path);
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
        sb.Append('\n');
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeSelf) Show(t.GetChild(i), depth + 1, sb);
    }
}
