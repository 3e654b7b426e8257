// Stand-in for the Unity engine: Application, Debug/logging, Screen, SystemInfo, PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }
    public enum ThreadPriority { Low, BelowNormal, Normal, High = 4 }
    public enum BatteryStatus { Unknown, Charging, Discharging, NotCharging, Full }
    public enum DeviceType { Unknown, Handheld, Console, Desktop }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        public static event Action quitting;
        public static event Action<bool> focusChanged;
        public static event UnityEngine.Events.UnityAction onBeforeRender;
        static string s_Root, s_Persistent;

        static string Root
        {
            get
            {
                if (s_Root != null) return s_Root;
                string env = Environment.GetEnvironmentVariable("UNITY_STUB_ROOT");
                if (!string.IsNullOrEmpty(env)) return s_Root = Path.GetFullPath(env);
                foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                    for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                        if (Directory.Exists(Path.Combine(d.FullName, "Assets", "StreamingAssets"))) return s_Root = d.FullName;
                return s_Root = Directory.GetCurrentDirectory();
            }
        }
        public static string dataPath => Path.Combine(Root, "Assets");
        public static string streamingAssetsPath => Path.Combine(Root, "Assets", "StreamingAssets");
        public static string persistentDataPath
        {
            get
            {
                if (s_Persistent != null) return s_Persistent;
                string env = Environment.GetEnvironmentVariable("UNITY_STUB_PERSISTENT");
                string p = !string.IsNullOrEmpty(env) ? env : Path.Combine(Path.GetTempPath(), "unity-stub-persistent");
                Directory.CreateDirectory(p);
                return s_Persistent = Path.GetFullPath(p);
            }
        }
        public static string temporaryCachePath { get { string p = Path.Combine(persistentDataPath, "cache"); Directory.CreateDirectory(p); return p; } }
        public static bool isEditor => false;
        public static bool isPlaying => !EngineLoop.IsQuitting;
        /// <summary>
        /// Always true in this stub, while Unity reports whether the player window has focus.
        /// </summary>
        public static bool isFocused => true;
        // The player runs as a Linux player, or as the platform UNITY_STUB_PLATFORM names (Android or IPhonePlayer: a mobile player).
        static readonly RuntimePlatform s_Platform = Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_STUB_PLATFORM"), out RuntimePlatform p) ? p : RuntimePlatform.LinuxPlayer;
        public static bool isMobilePlatform => s_Platform == RuntimePlatform.Android || s_Platform == RuntimePlatform.IPhonePlayer;
        public static RuntimePlatform platform => s_Platform;
        /// <summary>
        /// This stub gives a fixed language, while Unity reports the language of the device.
        /// </summary>
        public static SystemLanguage systemLanguage => SystemLanguage.ChineseSimplified;
        /// <summary>
        /// This stub gives a fixed value, while Unity reports the device's current network state.
        /// </summary>
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>
        /// These values are fixed in this stub, while Unity reads them from the project's player
        /// settings.
        /// </summary>
        public static string version => "1.0";
        public static string unityVersion => "2019.4.0f1";
        public static string productName => "Client";
        public static string companyName => "";
        public static string identifier => "client";
        public static string bundleIdentifier => identifier;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;
        public static void Quit() => EngineLoop.Quit();
        /// <summary>
        /// The exit code is ignored in this stub, while Unity passes it on as the process exit
        /// code.
        /// </summary>
        public static void Quit(int exitCode) => EngineLoop.Quit();
        /// <summary>
        /// This stub only logs the URL, while Unity opens it with the system's default handler.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
        internal static void RaiseQuitting() => quitting?.Invoke();
        internal static void RaiseLog(string condition, string stack, LogType type)
        {
            logMessageReceivedThreaded?.Invoke(condition, stack, type);
            // As in the engine, logMessageReceived runs on the main thread only; logs from other threads reach it next frame.
            if (EngineLoop.OnMainThread) logMessageReceived?.Invoke(condition, stack, type);
            else if (logMessageReceived != null) EngineLoop.Post(() => logMessageReceived?.Invoke(condition, stack, type));
        }
    }

    public interface ILogger
    {
        bool logEnabled { get; set; }
        LogType filterLogType { get; set; }
        void Log(LogType logType, object message);
    }
    public class Logger : ILogger
    {
        public bool logEnabled { get; set; } = true;
        public LogType filterLogType { get; set; } = LogType.Log;
        public bool IsLogTypeAllowed(LogType t) => logEnabled && (t == LogType.Exception || t <= filterLogType);
        public void Log(LogType logType, object message) => Debug.Write(logType, message, null);
        public void Log(object message) => Log(LogType.Log, message);
    }

    public static class Debug
    {
        static readonly Logger s_Logger = new Logger();
        public static ILogger unityLogger => s_Logger;
        public static ILogger logger => s_Logger;
        /// <summary>
        /// Always true in this stub, while Unity returns true only in development builds.
        /// </summary>
        public static bool isDebugBuild => true;
        static readonly object s_Lock = new object();

        internal static void Write(LogType type, object message, Object context, string stack = null)
        {
            if (!s_Logger.IsLogTypeAllowed(type)) return;
            string text = message is string s ? s : message?.ToString() ?? "Null";
            stack = stack ?? "";
            lock (s_Lock)
            {
                TextWriter w = type == LogType.Log ? Console.Out : Console.Error;
                w.WriteLine(type == LogType.Log ? text : type + ": " + text);
                // UNITY_STUB_STACKS=1 prints an exception's stack too, as the editor console shows it.
                if (type == LogType.Exception && Environment.GetEnvironmentVariable("UNITY_STUB_STACKS") == "1") w.WriteLine(stack);
            }
            Application.RaiseLog(text, stack, type);
        }
        public static void Log(object message) => Write(LogType.Log, message, null);
        public static void Log(object message, Object context) => Write(LogType.Log, message, context);
        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args), null);
        public static void LogWarning(object message) => Write(LogType.Warning, message, null);
        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message, context);
        public static void LogWarningFormat(string format, params object[] args) => Write(LogType.Warning, string.Format(format, args), null);
        public static void LogError(object message) => Write(LogType.Error, message, null);
        public static void LogError(object message, Object context) => Write(LogType.Error, message, context);
        public static void LogErrorFormat(string format, params object[] args) => Write(LogType.Error, string.Format(format, args), null);
        public static void LogException(Exception exception) => LogException(exception, null);
        public static void LogException(Exception exception, Object context)
        {
            // A call made by reflection (a message, a persistent listener) is logged as what it threw.
            while (exception is System.Reflection.TargetInvocationException && exception.InnerException != null) exception = exception.InnerException;
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, context, exception.StackTrace);
        }
        public static void LogAssertion(object message) => Write(LogType.Assert, message, null);
        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed", null); }
        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message, null); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color = default, float duration = 0f, bool depthTest = true) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color = default, float duration = 0f, bool depthTest = true) { }
        public static void Break() { }
    }

    public enum FullScreenMode { ExclusiveFullScreen, FullScreenWindow, MaximizedWindow, Windowed }
    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }
    public struct Resolution { public int width, height, refreshRate; }
    public static class Screen
    {
        /// <summary>
        /// The size starts at 1280x720 and changes only through SetResolution, while Unity reports
        /// the real window or display size.
        /// </summary>
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        /// <summary>
        /// A fixed value in this stub, while Unity reports the display's dpi and gives 0 when it
        /// cannot tell.
        /// </summary>
        public static float dpi => 96f;
        public static bool fullScreen { get; set; }
        public static FullScreenMode fullScreenMode { get; set; } = FullScreenMode.Windowed;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static int sleepTimeout { get; set; }
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
        /// <summary>
        /// The safe area covers the whole screen in this stub, while Unity leaves out notches and
        /// rounded corners on devices that have them.
        /// </summary>
        public static Rect safeArea => new Rect(0, 0, width, height);
        public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };
        public static Resolution[] resolutions => new[] { currentResolution };
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
        /// <summary>
        /// The preferred refresh rate is ignored in this stub, while Unity uses it when the mode
        /// allows.
        /// </summary>
        public static void SetResolution(int w, int h, bool full, int preferredRefreshRate) => SetResolution(w, h, full);
        public static void SetResolution(int w, int h, FullScreenMode mode) { SetResolution(w, h, mode != FullScreenMode.Windowed); fullScreenMode = mode; }
    }
    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                // The id is a random value kept in a file under persistentDataPath, so clearing
                // that folder gives a new id, while Unity derives it from the device.
                string p = Path.Combine(Application.persistentDataPath, "device-id");
                if (!File.Exists(p)) File.WriteAllText(p, Guid.NewGuid().ToString("N"));
                return File.ReadAllText(p).Trim();
            }
        }
        public static string deviceModel => "PC";
        public static string deviceName => Environment.MachineName;
        public static DeviceType deviceType => DeviceType.Desktop;
        public static string operatingSystem => Environment.OSVersion.ToString();
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
        public static int graphicsMemorySize => 1024;
        public static int processorCount => Environment.ProcessorCount;
        public static string processorType => "cpu";
        public static string graphicsDeviceName => "none";
        public static string graphicsDeviceVersion => "none";
        public static float batteryLevel => -1f;
        public static BatteryStatus batteryStatus => BatteryStatus.Unknown;
        public static int graphicsShaderLevel => 50;
        public static int maxTextureSize => 8192;
        public static bool supportsImageEffects => true;
        /// <summary>
        /// Every format counts as supported in this stub, while Unity asks the graphics device.
        /// </summary>
        public static bool SupportsRenderTextureFormat(RenderTextureFormat f) => true;
        public static bool SupportsTextureFormat(TextureFormat f) => true;
    }

    // Preferences kept in a file (prefs.txt) in persistentDataPath, one "type\tkey\tvalue" line per entry, written on each change.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_Data;
        static string FilePath => Path.Combine(Application.persistentDataPath, "prefs.txt");
        static Dictionary<string, object> Data
        {
            get
            {
                if (s_Data != null) return s_Data;
                s_Data = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
                    {
                        string[] p = line.Split('\t');
                        if (p.Length < 3) continue;
                        string key = Unescape(p[1]), val = Unescape(p[2]);
                        if (p[0] == "i" && int.TryParse(val, out int i)) s_Data[key] = i;
                        else if (p[0] == "f" && float.TryParse(val, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f)) s_Data[key] = f;
                        else s_Data[key] = val;
                    }
                return s_Data;
            }
        }
        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 >= s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }
        /// <summary>
        /// In Unity, changes stay in memory until Save is called or the player quits, while each
        /// setter in this stub saves at once.
        /// </summary>
        public static void SetInt(string key, int value) { lock (Data) Data[key] = value; Save(); }
        public static void SetFloat(string key, float value) { lock (Data) Data[key] = value; Save(); }
        public static void SetString(string key, string value) { lock (Data) Data[key] = value ?? ""; Save(); }
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) { lock (Data) return Data.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) { lock (Data) return Data.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) { lock (Data) return Data.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { lock (Data) return Data.ContainsKey(key); }
        public static void DeleteKey(string key) { lock (Data) Data.Remove(key); Save(); }
        public static void DeleteAll() { lock (Data) Data.Clear(); Save(); }
        public static void Save()
        {
            var sb = new StringBuilder();
            lock (Data)
                foreach (var kv in Data)
                {
                    string t = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                    string v = kv.Value is float f ? f.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString();
                    sb.Append(t).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
                }
            File.WriteAllText(FilePath, sb.ToString(), Encoding.UTF8);
        }
    }
}
