// The start of a local run (stand-in for the engine's player start): builds the objects of the boot scene that
// Launcher, the update step and the UI look up, points every address the client uses at the stand-in game
// server on 127.0.0.1 (stubs/GameServer), then runs the stand-in engine's player loop until the game quits, and
// ends the process with it.
// Standard input drives the screen (see ConsoleDevice). Options: --http PORT or GAMESERVER_HTTP_PORT (8680);
// --work DIR, the scratch folder (default client-run-<port> in the temp folder; a second program beside the first
// takes its own), which also holds the device's persistent data (PlayerPrefs); --set FIELD=VALUE sets a field of
// the boot scene's Launcher as its inspector does (e.g. --set isGuestMode=true, --set 播放开场副本=true).
using System;
using System.IO;
using System.Reflection;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;

public static class Run
{
    public static int Main(string[] args)
    {
        string port = Environment.GetEnvironmentVariable("GAMESERVER_HTTP_PORT") ?? "8680", work = null;
        for (int i = 0; i + 1 < args.Length; i++)
            if (args[i] == "--http") port = args[i + 1];
            else if (args[i] == "--work") work = Path.GetFullPath(args[i + 1]);
        work = work ?? Path.Combine(Path.GetTempPath(), "client-run-" + port);
        if (Environment.GetEnvironmentVariable("UNITY_STUB_PERSISTENT") == null)
            Environment.SetEnvironmentVariable("UNITY_STUB_PERSISTENT", Path.Combine(work, "persistent"));

        Prepare(port, work, launcher =>
        {
            for (int i = 0; i + 1 < args.Length; i++)
                if (args[i] == "--set")
                {
                    string[] nv = args[i + 1].Split(new[] { '=' }, 2);
                    FieldInfo f = typeof(Launcher).GetField(nv[0]);
                    f.SetValue(launcher, Convert.ChangeType(nv[1], f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
                }
        });
        new GameObject("ConsoleDevice").AddComponent<ConsoleDevice>();
        EngineLoop.Run();
        // The player's process ends with its loop, as Application.Quit() ends the engine's, whatever
        // threads the game left running (the connection's send and receive threads are foreground).
        Environment.Exit(0);
        return 0;
    }

    /// <summary>Points the client at the stand-in server's HTTP port and builds the boot scene; the tests start the same way.</summary>
    public static void Prepare(string port, string work, Action<Launcher> inspector = null)
    {
        // The engine finds Assets/StreamingAssets from the repository; the update step writes below
        // UpdateAssets.DataPath ("d:/yyj/" off mobile, a path relative to the working folder), so the run
        // works in a scratch folder of its own.
        string root = Environment.GetEnvironmentVariable("UNITY_STUB_ROOT") ?? FindRoot();
        Environment.SetEnvironmentVariable("UNITY_STUB_ROOT", root);
        Directory.CreateDirectory(work);
        Directory.SetCurrentDirectory(work);

        // The resource server (update files, links/<channel>.txt) and the gate list are the stand-in's.
        AppConst.OSSResourceURL = "http://127.0.0.1:" + port + "/";

        BuildBootScene("127.0.0.1:" + port, inspector);
    }

    public static string FindRoot()
    {
        foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, "Client.csproj"))) return d.FullName;
        return Directory.GetCurrentDirectory();
    }

    /// <summary>Sets a serialized field as the engine does when it loads a scene (private fields too).</summary>
    static void SetField(object target, string name, object value)
    {
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.AddComponent<RectTransform>();
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    static Text Label(GameObject parent, string name)
    {
        return Child(parent, name).AddComponent<Text>();
    }

    /// <summary>The objects of the boot scene; the tests build it the same way.</summary>
    public static void BuildBootScene(string gateAddress, Action<Launcher> inspector = null)
    {
        // The log viewer of the scene: while one exists the client logs (Launcher.Awake).
        UnityEngine.Object.DontDestroyOnLoad(new GameObject("Reporter").AddComponent<Reporter>().gameObject);

        // UI root: UIManager sits on it, EffectQueuePlay.Instance and LogoAnimation look it up.
        var uiRoot = new GameObject("UIRootCanvas");
        uiRoot.SetActive(false);
        uiRoot.AddComponent<RectTransform>();
        // The UI draws through its own camera (UIManager.UICamera is the canvas's worldCamera).
        var uiCamera = Child(uiRoot, "UICamera").AddComponent<Camera>();
        Canvas rootCanvas = uiRoot.AddComponent<Canvas>();
        rootCanvas.renderMode = RenderMode.ScreenSpaceCamera;
        rootCanvas.worldCamera = uiCamera;
        uiRoot.AddComponent<CanvasGroup>();
        uiRoot.AddComponent<UIManager>();
        // Off in the scene: Launcher.InitializeGameData enables it once the update is in place.
        uiRoot.AddComponent<EffectQueuePlay>().enabled = false;
        uiRoot.tag = "UIRoot";
        UnityEngine.Object.DontDestroyOnLoad(uiRoot);

        // Update canvas with the update panel (UIUpdatePanel's serialized fields and its tips box).
        var updateCanvas = new GameObject("UpdateCanvas");
        updateCanvas.AddComponent<RectTransform>();
        updateCanvas.AddComponent<Canvas>();
        UnityEngine.Object.DontDestroyOnLoad(updateCanvas);
        var panelGo = Child(updateCanvas, "ui_update_panel");
        panelGo.SetActive(false);
        var panel = panelGo.AddComponent<UIUpdatePanel>();
        SetField(panel, "m_text_load_info", Label(panelGo, "m_text_load_info"));
        SetField(panel, "download", Label(panelGo, "download"));
        SetField(panel, "progressCore", (RectTransform)Child(panelGo, "progressCore").transform);
        var tips = Child(panelGo, "tips");
        Label(tips, "Content");
        Label(tips, "TipsTitle");
        Label(Child(tips, "OK"), "Text");
        Label(Child(tips, "Cancel"), "Text");
        tips.SetActive(false);
        SetField(panel, "tips", tips.transform);

        var eventSystem = new GameObject("EventSystem");
        eventSystem.AddComponent<UnityEngine.EventSystems.EventSystem>();
        UnityEngine.Object.DontDestroyOnLoad(eventSystem);

        var camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.tag = "MainCamera";

        var logo = new GameObject("Logo");
        logo.AddComponent<CanvasGroup>().alpha = 0;

        // The launcher and its inspector settings; "Launch" is the name UpdateAssets/SceneResource look up.
        var launch = new GameObject("Launch");
        launch.SetActive(false);
        var launcher = launch.AddComponent<Launcher>();
        launcher.BSRMode = false;
        launcher.外网 = false;
        launcher.isGuestMode = false;
        launcher.IsOpenSDKLogin = false;
        launcher.IsShowLogo = false;
        launcher.IsShowGUI = false;
        launcher.Channel = "1";
        launcher.屏蔽新手引导 = false;
        launcher.播放开场副本 = false;
        launcher.targetIp = gateAddress;
        if (inspector != null) inspector(launcher);

        uiRoot.SetActive(true);
        panelGo.SetActive(true);
        launch.SetActive(true);
    }
}
