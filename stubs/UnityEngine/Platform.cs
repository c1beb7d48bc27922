// Stand-in for the Unity engine (UnityEngine.dll): Time, Screen, SystemInfo, Application, PlayerPrefs, Debug, Input, Ping.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
        WindowsEditor = 7, IPhonePlayer = 8, PS3 = 9, XBOX360 = 10, Android = 11, LinuxPlayer = 13, WP8Player = 20
    }
    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
        Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
        Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
        Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public sealed class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    /// <summary>Frame time, advanced by EngineHost.Step (realtimeSinceStartup sums the unscaled steps).</summary>
    public sealed class Time
    {
        static float s_timeScale = 1f;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get { return s_timeScale; } set { s_timeScale = Math.Max(0f, value); } }
        internal static void Advance(float dt)
        {
            frameCount++;
            realtimeSinceStartup += dt;
            deltaTime = dt * s_timeScale; time += deltaTime;
        }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
        public override string ToString() { return width + " x " + height + " @ " + refreshRate + "Hz"; }
    }

    /// <summary>Screen size: 1280x720 until the host (or the game) calls SetResolution.</summary>
    public sealed class Screen
    {
        static Resolution s_native = new Resolution { width = 1280, height = 720, refreshRate = 60 };
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static Resolution currentResolution { get { return s_native; } }
        /// <summary>
        /// The full argument is ignored in this stub, and only width and height change; Unity also
        /// switches fullscreen mode from it.
        /// </summary>
        public static void SetResolution(int w, int h, bool full)
        {
            width = w; height = h;
            if (!s_set) { s_set = true; s_native.width = w; s_native.height = h; }
        }
        static bool s_set;
    }

    public sealed class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return EngineHost.deviceUniqueIdentifier; } }
        public static string deviceModel { get { return EngineHost.deviceModel; } }
    }

    public sealed class Application
    {
        /// <summary>
        /// Always Android in this stub, whatever the host runs on; Unity reports the platform the
        /// player is actually running on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static string dataPath { get { return EngineHost.dataPath; } }
        public static string persistentDataPath { get { return EngineHost.persistentDataPath; } }
        public static string streamingAssetsPath { get { return EngineHost.streamingAssetsPath; } }
        public static SystemLanguage systemLanguage { get { return EngineHost.systemLanguage; } }
        public static NetworkReachability internetReachability { get { return EngineHost.internetReachability; } }
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>Loaded at the end of the frame: scene objects not marked DontDestroyOnLoad are destroyed, then EngineHost.sceneLoader is called.</summary>
        public static void LoadLevel(string name) { EngineHost.QueueLoad(name, false); }
        /// <summary>Completes at the end of the frame (EngineHost.sceneLoader is called); nothing is added by the engine.</summary>
        public static AsyncOperation LoadLevelAdditiveAsync(string name) { return EngineHost.QueueLoad(name, true); }
        public static void Quit() { EngineHost.RequestQuit(); }
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        internal static LogCallback s_logCallback;
        /// <summary>Unity 4 form: the handler receives every Debug.Log* message.</summary>
        public static void RegisterLogCallback(LogCallback handler) { s_logCallback = handler; }
        public static event LogCallback logMessageReceived;
        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback a = s_logCallback, b = logMessageReceived;
            if (a != null) a(condition, stackTrace, type);
            if (b != null) b(condition, stackTrace, type);
        }
    }

    /// <summary>Kept in the file PlayerPrefs.txt under persistentDataPath (written on every change).</summary>
    public sealed class PlayerPrefs
    {
        static Dictionary<string, object> s_prefs;
        static string s_file;
        static Dictionary<string, object> Prefs
        {
            get
            {
                if (s_prefs != null) return s_prefs;
                s_prefs = new Dictionary<string, object>();
                s_file = Path.Combine(EngineHost.persistentDataPath ?? "", "PlayerPrefs.txt");
                try
                {
                    if (File.Exists(s_file))
                        foreach (string line in File.ReadAllLines(s_file, Encoding.UTF8))
                        {
                            string[] p = line.Split('\t');
                            if (p.Length != 3) continue;
                            string k = Unesc(p[1]), v = Unesc(p[2]);
                            if (p[0] == "i") s_prefs[k] = int.Parse(v);
                            else if (p[0] == "f") s_prefs[k] = float.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
                            else s_prefs[k] = v;
                        }
                }
                catch (Exception e) { Debug.LogWarning("PlayerPrefs: could not read " + s_file + ": " + e.Message); }
                return s_prefs;
            }
        }
        static string Esc(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unesc(string s)
        {
            StringBuilder b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 >= s.Length) { b.Append(s[i]); continue; }
                char c = s[++i]; b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return b.ToString();
        }
        /// <summary>
        /// Every Set rewrites the whole file at once in this stub; Unity keeps changes in memory
        /// and writes them to disk on Save or when the application quits.
        /// </summary>
        static void Set(string key, object v) { Prefs[key] = v; Save(); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return Prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { object v; return Prefs.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { object v; return Prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
        public static void DeleteAll() { Prefs.Clear(); Save(); }
        public static void Save()
        {
            if (s_prefs == null) return;
            try
            {
                StringBuilder b = new StringBuilder();
                foreach (var kv in s_prefs)
                {
                    string t = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                    string v = kv.Value is float ? ((float)kv.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString();
                    b.Append(t).Append('\t').Append(Esc(kv.Key)).Append('\t').Append(Esc(v)).Append('\n');
                }
                string dir = Path.GetDirectoryName(s_file);
                if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                File.WriteAllText(s_file, b.ToString(), new UTF8Encoding(false));
            }
            catch (Exception e) { Console.Error.WriteLine("PlayerPrefs: could not write " + s_file + ": " + e.Message); }
        }
    }

    /// <summary>Prints to the console (warnings and errors to standard error).</summary>
    public sealed class Debug
    {
        static readonly object s_lock = new object();
        static string Str(object m) { return m == null ? "Null" : m.ToString(); }
        [ThreadStatic] static bool t_inCallback;
        static void Out(LogType t, string s, string stack = null)
        {
            lock (s_lock)
            {
                if (t == LogType.Log) Console.Out.WriteLine(s);
                else Console.Error.WriteLine((t == LogType.Warning ? "Warning: " : t == LogType.Exception ? "Exception: " : "Error: ") + (t == LogType.Exception && !string.IsNullOrEmpty(stack) ? stack : s));
            }
            if (t_inCallback) return;
            t_inCallback = true;
            // Only errors get a stack trace here (Environment.StackTrace, which also holds this
            // stub's own frames), and logs and warnings get an empty one; Unity by default passes
            // a script stack trace for every log type.
            try { Application.RaiseLog(s, stack ?? (t == LogType.Error ? Environment.StackTrace : ""), t); }
            catch (Exception e) { Console.Error.WriteLine("Error: log callback threw " + e); }
            finally { t_inCallback = false; }
        }
        public static void Log(object message) { Out(LogType.Log, Str(message)); }
        /// <summary>
        /// The context object is ignored in this stub; in Unity it picks the object that the
        /// message points at in the Editor.
        /// </summary>
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Out(LogType.Warning, Str(message)); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Out(LogType.Error, Str(message)); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception exception) { Out(LogType.Exception, exception == null ? "Null" : exception.GetType().Name + ": " + exception.Message, exception == null ? "" : exception.ToString()); }
        public static void LogException(Exception exception, Object context) { LogException(exception); }
    }

    /// <summary>A touch as the host feeds it (EngineHost.touches).</summary>
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>Mouse, touches and axes as fed by the host through EngineHost.</summary>
    public sealed class Input
    {
        internal static Vector3 s_mousePosition;
        internal static readonly bool[] s_held = new bool[3], s_last = new bool[3], s_down = new bool[3], s_up = new bool[3];
        internal static Touch[] s_touches = new Touch[0];
        internal static readonly Dictionary<string, float> s_axes = new Dictionary<string, float>();
        internal static void BeginFrame()
        {
            for (int i = 0; i < 3; i++) { s_down[i] = s_held[i] && !s_last[i]; s_up[i] = !s_held[i] && s_last[i]; s_last[i] = s_held[i]; }
        }
        public static Vector3 mousePosition { get { return s_mousePosition; } }
        public static bool GetMouseButton(int button) { return button >= 0 && button < 3 && s_held[button]; }
        public static bool GetMouseButtonDown(int button) { return button >= 0 && button < 3 && s_down[button]; }
        public static bool GetMouseButtonUp(int button) { return button >= 0 && button < 3 && s_up[button]; }
        public static int touchCount { get { return s_touches.Length; } }
        public static Touch[] touches { get { return (Touch[])s_touches.Clone(); } }
        /// <summary>
        /// An index outside the touches throws IndexOutOfRangeException from the array in this
        /// stub; Unity throws an ArgumentException instead.
        /// </summary>
        public static Touch GetTouch(int index) { return s_touches[index]; }
        /// <summary>
        /// An axis name that the host has given no value gives 0 in this stub; Unity throws an
        /// ArgumentException for an axis that is not set up in its input settings.
        /// </summary>
        public static float GetAxis(string axisName) { float v; return s_axes.TryGetValue(axisName, out v) ? v : 0f; }
    }

    /// <summary>ICMP ping through System.Net; time is the round trip in ms, or -1 on failure.</summary>
    public sealed class Ping
    {
        volatile bool m_done; int m_time = -1;
        public Ping(string address)
        {
            ip = address;
            try
            {
                var p = new System.Net.NetworkInformation.Ping();
                p.SendPingAsync(address, 2000).ContinueWith(t =>
                {
                    if (t.Status == System.Threading.Tasks.TaskStatus.RanToCompletion && t.Result.Status == System.Net.NetworkInformation.IPStatus.Success)
                        m_time = (int)t.Result.RoundtripTime;
                    m_done = true; p.Dispose();
                });
            }
            catch (Exception) { m_done = true; }
        }
        public string ip { get; private set; }
        public bool isDone { get { return m_done; } }
        public int time { get { return m_done ? m_time : -1; } }
    }
}
